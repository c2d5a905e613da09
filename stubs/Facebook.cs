// Stand-in for the Facebook SDK, written for this project: no network and no account. Login succeeds once
// Init has run; API and Feed print what they would send; every call answers at once.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook {
	public enum HttpMethod { GET, POST }
	public delegate void FacebookDelegate (FBResult result);
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);
}

public class FBResult { }

public static class FB {
	static bool initialized;
	public static bool IsLoggedIn;

	public static void Init (Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity, string authResponse) {
		initialized = true;
		onInitComplete();
	}
	public static void Login (string scope, Facebook.FacebookDelegate callback) {
		IsLoggedIn = initialized;
		callback(new FBResult());
	}
	public static void API (string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback) {
		Debug.Log("FB.API " + method + " " + query);
		callback(new FBResult());
	}
	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, Facebook.FacebookDelegate callback) {
		Debug.Log("FB.Feed " + link + " \"" + linkName + "\" \"" + linkCaption + "\" " + picture);
		callback(new FBResult());
	}
}

public static class Util {
	public static string GetPictureURL (string id, int? width, int? height) { return id + "/picture?width=" + width + "&height=" + height; }
}
