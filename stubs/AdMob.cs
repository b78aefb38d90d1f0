// Stand-in for the AdMob ad plug-in: there is no ad service here. A requested interstitial is ready
// at once and can be shown once; banners are only put up and taken down. Each ad shown is printed.
using System;

public enum AdMobBanner { Banner }

public enum AdMobLocation { BottomCenter }

public static class AdMob {
	static bool interstitialReady;

	public static void requestInterstital(string androidAdUnitId, string iosAdUnitId){
		interstitialReady = true;
	}

	public static bool isInterstitalReady(){
		return interstitialReady;
	}

	public static void displayInterstital(){
		if(!interstitialReady) return;
		interstitialReady = false;
		Console.WriteLine("ad: interstitial shown");
	}

	public static void createBanner(string androidAdUnitId, string iosAdUnitId, AdMobBanner type, AdMobLocation placement){
		Console.WriteLine("ad: " + type + " shown at " + placement);
	}

	public static void destroyBanner(){
		Console.WriteLine("ad: banner taken down");
	}
}

public static class AdMobAndroid {
	public static bool isInterstitalReady(){
		return AdMob.isInterstitalReady();
	}
}
