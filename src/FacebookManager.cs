/*
 * Wraps the Facebook SDK. It initialises in Awake and keeps the component disabled until the init
 * callback, and it pauses game time while the SDK hides the game. Static helpers handle login,
 * logout, feed sharing, friend invites and a screenshot upload. Share and invite start a login
 * when the user is not logged in, and the original action is not retried afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class FacebookManager : MonoBehaviour {
	// Use this for initialization
	void Awake() {
		// Disabled until SetInit runs, so Update does not run before the SDK is ready.
		enabled = false;
		FB.Init(SetInit, OnHideUnity);
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void SetInit()
	{
		enabled = true; // "enabled" is a property inherited from MonoBehaviour
		if (FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
	}
	
	void OnHideUnity(bool isGameShown)
	{
		// Setting timeScale to 0 freezes all time-scaled movement while the SDK's UI covers the
		// game.
		if (!isGameShown)
		{
			// pause the game - we will need to hide
			Time.timeScale = 0;
		}
		else
		{
			// start the game back up - we're getting focus again
			Time.timeScale = 1;
		}
	}
	static  void OnLoggedIn()
	{
		Debug.Log("Logged in. ID: " + FB.UserId);
	}

	static void LoginCallback(FBResult result)
	{
		Debug.Log("LoginCallback");

		if (FB.IsLoggedIn)
		{
			OnLoggedIn();
		}
	}
	public  static void Login(){
		// Asks for publishing permission; the callback only logs the result.
		FB.Login("publish_actions", LoginCallback);
	}
	public static void Logout(){
		FB.Logout();
	}
	public static void share(string shareLink, string link_name, string link_caption, string link_des, string pic_url, FacebookDelegate shareCallback){
		if(FB.IsLoggedIn){
			// Empty strings fill the feed fields that are not used here.
			FB.Feed(string.Empty, shareLink, link_name, link_caption, link_des, pic_url, string.Empty, string.Empty, string.Empty, string.Empty, new Dictionary<string, string[]>(),
			        shareCallback);
		}else{
			Login();
		}
	}
	/// <summary>
	/// Must be started as a coroutine; waiting for the end of the frame lets ReadPixels capture the
	/// fully rendered frame.
	/// </summary>
	public static IEnumerator TakeScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		// The texture is released as soon as the PNG bytes are taken.
		Destroy(tex);
		
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		wwwForm.AddField("message", "herp derp. I did a thing! Did I do this right?");
		
		// Uploads to the user's photos; Callback only logs the error or the response text.
		FB.API("me/photos", HttpMethod.POST, Callback, wwwForm);
	}
	
	static void Callback(FBResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		else
		{
			Debug.Log("Success Response:\n" + result.Text);
		}
	}

	public static void FacebookInviteFriend(){

		if (!FB.IsLoggedIn){
			Login();
		}
		else
		{
			FB.AppRequest(
				"Come play this great game!",
				null,
				null,
				null,
				null,
				String.Empty,
				String.Empty,
				Callback
				);
		}
	}
}
