// Stand-in for the AdMob plugin (not the plugin, no network, no ad service): a request with an ad
// unit id is answered as received and one with an empty id as failed; it keeps whether the banner
// is shown, closes a shown interstitial at once, and logs what it does.
using System;
using UnityEngine;

namespace AdMobDLL {
	public static class AdMobPlugin {
		public enum VerticalAlign { Top, Center, Bottom }
		public enum HorizontalAlign { Left, Center, Right }

		public static event Action OnInterstitialRecieved, OnInterstitialWasClosed, OnBannerReceived;
		public static event Action<string> OnInterstitialRequestFailed, OnBannerRequestFailed;
		public static bool BannerShown;
		static bool _interstitialLoaded;

		public static void RequestInterstitial(string adUnitId){
			Debug.Log("AdMob: interstitial requested for '" + adUnitId + "'");
			_interstitialLoaded = adUnitId != "";
			if(_interstitialLoaded){
				if(OnInterstitialRecieved != null) OnInterstitialRecieved();
			}else if(OnInterstitialRequestFailed != null) OnInterstitialRequestFailed("No ad unit id");
		}

		public static void ShowInterstitial(){
			if(!_interstitialLoaded){
				Debug.Log("AdMob: no interstitial loaded");
				return;
			}
			Debug.Log("AdMob: interstitial shown and closed");
			_interstitialLoaded = false;
			if(OnInterstitialWasClosed != null) OnInterstitialWasClosed();
		}

		public static void RequestBanner(string adUnitId){ AnswerBanner(adUnitId, "default position"); }
		public static void RequestBanner(string adUnitId, VerticalAlign vAlign, HorizontalAlign hAlign){ AnswerBanner(adUnitId, vAlign + " " + hAlign); }
		public static void RequestBanner(string adUnitId, float width, float height, VerticalAlign vAlign, HorizontalAlign hAlign){ AnswerBanner(adUnitId, width + "x" + height + " " + vAlign + " " + hAlign); }

		static void AnswerBanner(string adUnitId, string variant){
			Debug.Log("AdMob: banner requested for '" + adUnitId + "', " + variant);
			if(adUnitId != ""){
				if(OnBannerReceived != null) OnBannerReceived();
			}else if(OnBannerRequestFailed != null) OnBannerRequestFailed("No ad unit id");
		}

		public static void ShowBanner(){ BannerShown = true; Debug.Log("AdMob: banner shown"); }
		public static void HideBanner(){ BannerShown = false; Debug.Log("AdMob: banner hidden"); }
	}
}
