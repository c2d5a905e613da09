// Stand-in for the Heyzap ads SDK, written for this project: no ad network. After start, fetch readies
// one ad of a kind; show prints it and uses it up.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	internal static bool started;

	public static void start (string publisherId, int options) { started = true; }
}

public class HZAd<T> {
	static bool ready;

	public static void fetch (string tag) { ready |= HeyzapAds.started; }
	public static bool isAvailable (string tag) { return ready; }
	public static void show (string tag) {
		if (ready) Debug.Log("Ad shown: " + typeof(T).Name + " " + tag);
		ready = false;
	}
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }
public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }
public class HZVideoAd : HZAd<HZVideoAd> { }
