/*
 * Tap-driven banner demo: the first taps request a banner, and once one has loaded, later taps
 * toggle it shown and hidden. Status is written to a TextMesh. Load and failure results arrive
 * through AdmobEvents listeners added in Start and removed in OnDestroy.
 */
using UnityEngine;

public class BannerLoader : MonoBehaviour {

	public string BannerId = "YOUR_BANNER_AD_UNIT_ID";
	public bool TestMode;
	public TextMesh text;

	public bool UseCustomPosition;

	public AdMobDLL.AdMobPlugin.VerticalAlign VerticalAlignment;
	public AdMobDLL.AdMobPlugin.HorizontalAlign HorizontalAlignment;

	public bool UseCustomSize;
	public float Width = 350, Height = 150;

	bool _isShowing, _adRequested;

	void Start () {
		AdmobEvents.OnHandleBannerLoaded += BannerLoaded;
		AdmobEvents.OnBannerFailedToLoad += BannerFailed;
}

	void OnDestroy(){
		AdmobEvents.OnHandleBannerLoaded -= BannerLoaded;
		AdmobEvents.OnBannerFailedToLoad -= BannerFailed;
	}

	void BannerLoaded()
	{
		// This is set only after a banner loads, so taps while waiting or after a failure send
		// another request instead of toggling.
		_adRequested = true;
		text.text = "Banner Loaded";
	}
	
	void BannerFailed(string error)
	{
		text.text = error;
		Debug.LogError(error);
	}

	void OnMouseDown()
	{
		if(!_adRequested)
		{
			text.text = "Requesting ad..";

			if(!UseCustomPosition){

				// A custom size needs the aligned overloads, so without a custom position the size
				// is logged as an error and ignored.
				if(UseCustomSize){
					Debug.LogError("You must set up a custom position if you want to use a custom size");
				}
				AdmobEvents.RequestBanner(BannerId);
			}else{
				if(UseCustomSize){
					AdmobEvents.RequestBanner(BannerId, VerticalAlignment, HorizontalAlignment, Width, Height);
				}else{
					AdmobEvents.RequestBanner(BannerId, VerticalAlignment, HorizontalAlignment);
				}
			}
			return;
		}else{
			if(!_isShowing){
				text.text = "Hide Banner";
				AdmobEvents.ShowBanner();
				_isShowing = true;
			}else{
				text.text = "Show Banner";
				AdmobEvents.HideBanner();
				_isShowing = false;
			}
		}
	}
}
