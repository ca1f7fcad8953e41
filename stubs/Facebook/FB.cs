// Plain stand-in for the Facebook sign-in and feed service: sign-in always succeeds and a post is answered with an id.
using System.Collections.Generic;
using UnityEngine.StandIn;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }

	public string Error { get; private set; }
}

public static class FB
{
	static bool loggedIn;
	static int posts;

	static FB()
	{
		Engine.Resetting += () => loggedIn = false;
	}

	public static bool IsLoggedIn
	{
		get { return loggedIn; }
	}

	internal static void Init()
	{
		Engine.Print("facebook: ready, " + (loggedIn ? "logged in" : "logged out"));
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		loggedIn = true;
		Engine.Print("facebook: logged in (" + scope + ")");
		callback(new FBResult("{\"access_token\":\"stand-in\"}", null));
	}

	public static void Logout()
	{
		loggedIn = false;
		Engine.Print("facebook: logged out");
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		posts++;
		Engine.Print("facebook: feed post " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + link);
		callback(new FBResult("{\"id\":\"post_" + posts + "\"}", null));
	}
}
