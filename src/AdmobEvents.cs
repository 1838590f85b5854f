/*
 * Wraps the AdMob plugin's static calls and events in one static class, so game code subscribes to
 * the plain Action fields here instead of to the plugin. Each show, hide and request method calls
 * the plugin first and then raises its matching Action if anything is subscribed. Interstitial
 * handlers are attached to the plugin on each request and detached as outcomes arrive. Banner
 * handlers are removed and re-added on every request.
 */
using UnityEngine;

public static class AdmobEvents  {
	public static System.Action OnShowInterstitial;
	public static System.Action OnHandleInterstitialLoaded;
	public static System.Action<string> OnIntrestitialFailedToLoad;
	public static System.Action OnInterstitialClosed;
	public static System.Action OnRequestBanner;
	public static System.Action OnShowBanner;
	public static System.Action OnHideBanner;
	public static System.Action OnDestroyBanner;
	public static System.Action OnHandleBannerLoaded;
	public static System.Action<string> OnBannerFailedToLoad;

	public static void HandleInterstitialLoaded(){
		// Once an interstitial arrives, the received and failure handlers are detached. The close
		// handler stays attached.
		AdMobDLL.AdMobPlugin.OnInterstitialRecieved -= HandleInterstitialLoaded;
		AdMobDLL.AdMobPlugin.OnInterstitialRequestFailed -= IntrestitialFailedToLoad;

		if(OnHandleInterstitialLoaded !=null){
			OnHandleInterstitialLoaded();
		}
	}

	public static void RequestInterstitial(string admob_id){
		// These three plugin handlers are added without a prior removal. The loaded and failed
		// handlers below detach what each outcome no longer needs, and the close handler detaches
		// itself.
		AdMobDLL.AdMobPlugin.OnInterstitialRecieved += HandleInterstitialLoaded;
		AdMobDLL.AdMobPlugin.OnInterstitialRequestFailed += IntrestitialFailedToLoad;
		AdMobDLL.AdMobPlugin.OnInterstitialWasClosed += InterstitialClosed;
		AdMobDLL.AdMobPlugin.RequestInterstitial(admob_id);
	}

	public static void IntrestitialFailedToLoad(string error){
		// On failure the loaded and closed handlers are detached before listeners receive the
		// error string. The failure handler itself is not detached here.
		AdMobDLL.AdMobPlugin.OnInterstitialRecieved -= HandleInterstitialLoaded; 
		AdMobDLL.AdMobPlugin.OnInterstitialWasClosed -= InterstitialClosed;

		if(OnIntrestitialFailedToLoad !=null){
			OnIntrestitialFailedToLoad(error);
		}
	}

	public static void InterstitialClosed(){
		AdMobDLL.AdMobPlugin.OnInterstitialWasClosed -= InterstitialClosed;
		
		if(OnInterstitialClosed !=null){
			OnInterstitialClosed();
		}
	}


	public static void ShowInterstitial(){
		// No load state is checked here, so OnShowInterstitial is raised after the plugin call in
		// every case.
		AdMobDLL.AdMobPlugin.ShowInterstitial();
		if(OnShowInterstitial!=null){
			OnShowInterstitial();
		}

	}

	public static void RequestBanner(string banner_id){
		// Removing before adding leaves a single BannerReceived in the plugin's list, so two
		// requests in a row still raise OnHandleBannerLoaded once per banner, not twice.
		// BannerFailed is guarded the same way.
		AdMobDLL.AdMobPlugin.OnBannerReceived -= BannerReceived;
		AdMobDLL.AdMobPlugin.OnBannerReceived += BannerReceived;
		AdMobDLL.AdMobPlugin.OnBannerRequestFailed -= BannerFailed;
		AdMobDLL.AdMobPlugin.OnBannerRequestFailed += BannerFailed;
		AdMobDLL.AdMobPlugin.RequestBanner(banner_id);

		if(OnRequestBanner != null){
			OnRequestBanner();
		}
	}

	public static void RequestBanner(string banner_id, AdMobDLL.AdMobPlugin.VerticalAlign vAlign, AdMobDLL.AdMobPlugin.HorizontalAlign hAlign){
		AdMobDLL.AdMobPlugin.OnBannerReceived -= BannerReceived;
		AdMobDLL.AdMobPlugin.OnBannerReceived += BannerReceived;
		AdMobDLL.AdMobPlugin.OnBannerRequestFailed -= BannerFailed;
		AdMobDLL.AdMobPlugin.OnBannerRequestFailed += BannerFailed;
		AdMobDLL.AdMobPlugin.RequestBanner(banner_id, vAlign, hAlign);

		if(OnRequestBanner != null){
			OnRequestBanner();
		}
	}
	
	public static void RequestBanner(string banner_id, AdMobDLL.AdMobPlugin.VerticalAlign vAlign, AdMobDLL.AdMobPlugin.HorizontalAlign hAlign, float width, float height){
		AdMobDLL.AdMobPlugin.OnBannerReceived -= BannerReceived;
		AdMobDLL.AdMobPlugin.OnBannerReceived += BannerReceived;
		AdMobDLL.AdMobPlugin.OnBannerRequestFailed -= BannerFailed;
		AdMobDLL.AdMobPlugin.OnBannerRequestFailed += BannerFailed;
		// The plugin overload takes width and height before the alignments.
		AdMobDLL.AdMobPlugin.RequestBanner(banner_id, width, height, vAlign, hAlign);
		
		if(OnRequestBanner != null){
			OnRequestBanner();
		}
	}

	static void BannerFailed (string err)
	{
		if(OnBannerFailedToLoad != null){
			OnBannerFailedToLoad(err);
		}
	}

	public static void BannerReceived(){
		if(OnHandleBannerLoaded !=null){
			OnHandleBannerLoaded();
		}
	}
	
	public static void ShowBanner(){
		AdMobDLL.AdMobPlugin.ShowBanner();
		if(OnShowBanner !=null){
			OnShowBanner();
		}
	}

	public static void HideBanner(){
		AdMobDLL.AdMobPlugin.HideBanner();
		if(OnHideBanner !=null){
			OnHideBanner();
		}
	}
	
	/// <summary>
	/// Only OnDestroyBanner is raised; no plugin call is made here.
	/// </summary>
	public static void DestroyBanner(){
		if(OnDestroyBanner !=null){
			OnDestroyBanner();
		}
	}
}
