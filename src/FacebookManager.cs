/*
 * Keeps one persistent object that starts the Facebook SDK, requests login with profile, email and
 * friend-list read permissions on Start, and freezes game time while the SDK hides the game.
 * InviteFriends sends an app request and, when it completes, counts the recipient ids, adds
 * InviteGoldBonus to GameManager.GM.MoneyInSafehouse, reports an analytics event and saves through
 * GameManager.
 */
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.MiniJSON;
using UnityEngine;
using UnityEngine.Analytics;

public class FacebookManager : MonoBehaviour
{
	public static FacebookManager self;
	public int _friendCount;
	/// <summary>
	/// Paid once per completed request, not per friend, so inviting five friends still adds 100.
	/// </summary>
	public int InviteGoldBonus=100;
	
	void Awake ()
	{

		if (self == null)
		{
			self = this;
			DontDestroyOnLoad(gameObject);
		}
		
		else
		{
			Destroy(gameObject);
			// Returning keeps the duplicate from initializing the SDK a second time.
			return;
		}
		
		
		InitCallback();
		
		if ( !FB.IsInitialized )
			FB.Init( InitCallback, OnHideUnity);
		else
			FB.ActivateApp();
	}
	
	public void  InitCallback(){
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
		
	}
	
	public void OnFacebookConnectClick() {
		List<string> perms = new List<string> (){"public_profile"};
		perms.Add ("email");
		perms.Add ("user_friends");
		
		FB.LogInWithReadPermissions(perms, AuthCallback);
		
	}
	
	/// <summary>
	/// Given to FB.Init; a timeScale of 0 pauses time-scaled gameplay while an SDK overlay covers
	/// the game.
	/// </summary>
	void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
	
	public void AuthCallback (ILoginResult result) {
		if (FB.IsLoggedIn) {
			var accessToken = AccessToken.CurrentAccessToken;
			Debug.Log (accessToken.UserId);
			foreach (string perm in accessToken.Permissions) {
				Debug.Log(perm);
			}
		} else {
			Debug.Log ("User cancelled login");
		}
	}

	void Start(){

		OnFacebookConnectClick ();
	}

	public void InviteFriends(){
		
		FB.AppRequest(
			"Hey! Can you dive deeper that me?",
			null, null, null, null,
			string.Empty,
			"Dive",
			delegate (IAppRequestResult result) {
				// A cancelled or failed request invites nobody and pays nothing.
				if (result.Cancelled || !string.IsNullOrEmpty(result.Error)) return;
				IDictionary<string, object> resultList = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
				List<string> idList = new List<string> ();
				foreach (object id in (List<object>) resultList["to"]) idList.Add (id.ToString ());
				_friendCount = idList.Count;
				GameManager.GM.MoneyInSafehouse += InviteGoldBonus;
				Analytics.CustomEvent("FacebookFriendIvited", new Dictionary<string, object> { 
					{ "amount", _friendCount}});
				GameManager.GM.Save();
			});

		
	}
}
