/*
 * Wraps the Facebook SDK. Start initializes it, and the login and app-invite requests hand their
 * results to callbacks. Each callback sorts a result into null, error, cancelled, success or
 * empty, and only a successful login produces output, a log line.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

public class FacebookHandler : MonoBehaviour
{
	
	private void Start()

	{
		FB.Init();
	}
	
	
	
	public void AppInvite()
	{
		FacebookDelegate<IAppInviteResult> delg = HandleInviteResult;
		FB.Mobile.AppInvite(new System.Uri("https://fb.me/YOUR_APP_LINK_ID"), null, delg);
	}
	
	public void Login()
	{
		// Login is skipped until FB.Init has finished, so a call made too early does nothing.
		if (FB.IsInitialized)
		{
			FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResult);
		}
	}
	public void Logout()
	{
		FB.LogOut();
	}
	
	protected void HandleResult(IResult result)
	{
		if (result == null)
		{
			
			return;
		}
		// Some platforms return the empty string instead of null.
		if (!string.IsNullOrEmpty(result.Error))
		{
		}
		else if (result.Cancelled)
		{
		}
		else if (!string.IsNullOrEmpty(result.RawResult))
		{
			// Success here means a non-empty RawResult, with no error and no cancel flag.
			Debug.Log("Login Success");
			
		}
		else
		{
		}
	}
	
	protected void HandleInviteResult(IResult result)
	{
		if (result == null)
		{
			
			return;
		}
		// Some platforms return the empty string instead of null.
		if (!string.IsNullOrEmpty(result.Error))
		{
		}
		else if (result.Cancelled)
		{
		}
		else if (!string.IsNullOrEmpty(result.RawResult))
		{
			
		}
		else
		{
		}
	}


	public void MainPageShare()
	{
	}



}
