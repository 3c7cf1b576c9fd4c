// Stand-in for the Facebook SDK: a plain replacement for the sign-in and posting service. Nothing
// is sent anywhere: each post prints what would be posted, built from the caller's arguments, and
// answers through the caller's callback; a post while signed out answers an error.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public enum HttpMethod {
	POST
}

public class FBResult {
	public string Text { get; }
	public string Error { get; }

	public FBResult(string text, string error) {
		Text = text;
		Error = error;
	}
}

public static class FB {
	static HideUnityDelegate s_onHideUnity;

	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
		s_onHideUnity = onHideUnity;
		Debug.Log("Facebook: initialised");
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback) {
		s_onHideUnity?.Invoke(false);
		IsLoggedIn = true;
		// Sign-in here always succeeds at once, with the machine's user name as the id, unlike the
		// SDK, where the user can cancel or the login can fail.
		UserId = Environment.UserName;
		Debug.Log("Facebook: logged in as " + UserId + " (" + scope + ")");
		s_onHideUnity?.Invoke(true);
		callback?.Invoke(new FBResult("logged in", null));
	}

	public static void Logout() {
		IsLoggedIn = false;
		UserId = null;
		Debug.Log("Facebook: logged out");
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
			string picture, string mediaSource, string actionName, string actionLink, string reference,
			Dictionary<string, string[]> properties, FacebookDelegate callback) {
		// Only the link fields reach the post; the recipient, picture and other arguments are
		// ignored.
		Post("feed", link + " | " + linkName + " | " + linkCaption + " | " + linkDescription, true, callback);
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData) {
		Post(method + " " + query, string.Join(", ", formData.fields), false, callback);
	}

	public static void AppRequest(string message, string[] to, string[] filters, string[] excludeIds,
			int? maxRecipients, string data, string title, FacebookDelegate callback) {
		Post("app request", message, true, callback);
	}

	static void Post(string what, string content, bool dialog, FacebookDelegate callback) {
		if (dialog)
			s_onHideUnity?.Invoke(false);
		string posted = "Facebook " + what + ": " + content;
		if (IsLoggedIn)
			Debug.Log(posted);
		if (dialog)
			s_onHideUnity?.Invoke(true);
		callback?.Invoke(IsLoggedIn ? new FBResult(posted, null) : new FBResult(null, "Facebook " + what + ": not logged in"));
	}
}
