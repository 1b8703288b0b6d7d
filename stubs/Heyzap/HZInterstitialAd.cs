// A stand-in for the Heyzap ad SDK's interstitial ads: it shows no ad, it only says that one would be shown.
public class HZInterstitialAd {
	public static void show(string tag) { System.Console.WriteLine("interstitial ad " + tag); }
}
