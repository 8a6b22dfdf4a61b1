// Stands in for the game's plug-ins: iTween, the Google Play games wrapper (no sign-in service here, so sign-in fails),
// Flurry analytics, AdMob and LeadBolt ads, and the ad networks' IDs. Each prints what it is asked and shows nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween {
	public enum LoopType { loop, pingPong }
	public enum EaseType { easeInOutBounce }

	static Dictionary<GameObject, string> tweens = new Dictionary<GameObject, string>();

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Tweens nothing, as nothing is drawn; a tween asked for again, as a script may do each frame, is printed once.
	static void Tween(string kind, GameObject target, Hashtable args) {
		string tween = kind + " " + target.name + " " + string.Join(" ", args.Keys.Cast<string>().OrderBy(k => k).Select(k => k + "=" + args[k]));
		string last;
		if (tweens.TryGetValue(target, out last) && last == tween) return;
		tweens[target] = tween;
		Console.WriteLine("iTween." + tween);
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		// Changes no alpha, so the object's colour stays as it was, where iTween fades it over the
		// given time.
		Tween("FadeTo", target, args);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Tween("RotateTo", target, args);
	}
}

public class GooglePlayCenterWrapper {
	public static string cashboard = "cashboard";
	public static event Action onSignInSucceededEvent, onSignInFailedEvent, hasSignInErrorEvent;

	public static bool isSignedIn() {
		return false;
	}

	public static void beginSignIn() {
		Console.WriteLine("GooglePlayCenterWrapper.beginSignIn: no sign-in service here");
		if (onSignInFailedEvent != null) onSignInFailedEvent();
	}

	public static void showLeaderboard(string leaderboard) {
		Console.WriteLine("GooglePlayCenterWrapper.showLeaderboard " + leaderboard);
	}
}

public class FlurryAgent {
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onStartSession(string id) {
		Console.WriteLine("FlurryAgent.onStartSession " + id);
	}
}

public class AdMob {
	public static void showInterstitial() {
		Console.WriteLine("AdMob.showInterstitial");
	}
}

public class LeadBoltWrapper {
	public static void LoadAlert() {
		Console.WriteLine("LeadBoltWrapper.LoadAlert");
	}

	public static void LoadOfferWall() {
		Console.WriteLine("LeadBoltWrapper.LoadOfferWall");
	}
}

// Placeholder IDs: the real ones belong to the game's accounts.
public class AdNetworkID_Android {
	public const string FLURRY_ID = "FLURRY_ID";
	public const string EMAIL_SUBJECT = "Taxi game feedback";
	public const string PACKAGE_NAME = "com.example.taxi";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
	public const string MORE_APPS_URL = "market://search?q=pub:example";

	public static void LoadAdNetworks() {
		Console.WriteLine("AdNetworkID_Android.LoadAdNetworks");
	}

	public static void loadMainMenu() {
		Console.WriteLine("AdNetworkID_Android.loadMainMenu");
	}
}
