// Stand-in for the AppLovin ad SDK: an interstitial asked for is printed; no ad is shown.
using System;

public static class AppLovin
{
	public static void SetSdkKey(string key)
	{
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine("applovin: interstitial asked for");
	}
}
