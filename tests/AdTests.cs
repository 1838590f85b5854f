/*
 * Drives the banner loader on the Map scene and the AdmobEvents relay, and checks the results
 * through the host log, the loader's label and the plugin's BannerShown flag. Tap sets the
 * loader's position, size and unit id, then sends OnMouseDown to the loader's object. The
 * interstitial and banner tests set the relay's callbacks first, then count or record what the
 * calls raise.
 */
using UnityEngine;
using Xunit;
using AdMobDLL;

public class AdTests : GameTest {
	/// <summary>
	/// Reloads Map on every call, so each tap reaches a fresh loader with its settings applied
	/// before the first OnMouseDown; the loader is returned so the caller can read its label.
	/// </summary>
	static BannerLoader Tap(bool customPosition, bool customSize, string id = "unit"){
		Load("Map");
		BannerLoader banner = Get<BannerLoader>("BannerLoader");
		banner.UseCustomPosition = customPosition;
		banner.UseCustomSize = customSize;
		banner.BannerId = id;
		Find("BannerLoader").SendMessage("OnMouseDown");
		return banner;
	}

	[Fact]
	public void FirstTapRequestsTheVariantItsSettingsChooseAndAFailureShowsItsMessage(){
		Tap(false, true);
		Assert.Contains("Error: You must set up a custom position if you want to use a custom size", EngineHost.Log);
		// Log[^1] is the newest entry. Custom size without custom position logs an error, yet the
		// request still goes out with the default position.
		Assert.Equal("AdMob: banner requested for 'unit', default position", EngineHost.Log[^1]);
		Tap(true, false);
		Assert.Equal("AdMob: banner requested for 'unit', Top Left", EngineHost.Log[^1]);
		Tap(true, true);
		Assert.Equal("AdMob: banner requested for 'unit', 350x150 Top Left", EngineHost.Log[^1]);
		// An empty id fails. The label shows the message, and Single checks that the error line is
		// in the log only once after all four taps.
		Assert.Equal("No ad unit id", Tap(false, false, "").text.text);
		Assert.Single(EngineHost.Log, l => l == "Error: No ad unit id");
	}

	[Fact]
	public void LoadedBannerIsShownAndHiddenByLaterTaps(){
		BannerLoader banner = Tap(false, false);
		Assert.Equal("Banner Loaded", banner.text.text);
		// Later taps on the loaded banner toggle it. The label names the next action and
		// BannerShown follows the state.
		Find("BannerLoader").SendMessage("OnMouseDown");
		Assert.Equal("Hide Banner", banner.text.text);
		Assert.True(AdMobPlugin.BannerShown);
		Find("BannerLoader").SendMessage("OnMouseDown");
		Assert.Equal("Show Banner", banner.text.text);
		Assert.False(AdMobPlugin.BannerShown);
	}

	[Fact]
	public void InterstitialEventsAreRelayed(){
		int loaded = 0, closed = 0, shown = 0;
		string error = null;
		AdmobEvents.OnHandleInterstitialLoaded = () => loaded++;
		AdmobEvents.OnIntrestitialFailedToLoad = e => error = e;
		AdmobEvents.OnInterstitialClosed = () => closed++;
		AdmobEvents.OnShowInterstitial = () => shown++;
		// An empty id reports through the failure callback. After that, each request counts one
		// more load, and each show fires both shown and closed once.
		AdmobEvents.RequestInterstitial("");
		Assert.Equal("No ad unit id", error);
		AdmobEvents.RequestInterstitial("unit");
		Assert.Equal(1, loaded);
		AdmobEvents.ShowInterstitial();
		Assert.Equal(1, shown);
		Assert.Equal(1, closed);
		AdmobEvents.RequestInterstitial("unit");
		Assert.Equal(2, loaded);
		AdmobEvents.ShowInterstitial();
		Assert.Equal(2, closed);
	}

	[Fact]
	public void BannerCallsRaiseTheirEvents(){
		string raised = "";
		AdmobEvents.OnShowBanner = () => raised += "show ";
		AdmobEvents.OnHideBanner = () => raised += "hide ";
		AdmobEvents.OnDestroyBanner = () => raised += "destroy";
		AdmobEvents.ShowBanner();
		AdmobEvents.HideBanner();
		AdmobEvents.DestroyBanner();
		Assert.Equal("show hide destroy", raised);
	}
}
