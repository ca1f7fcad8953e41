// Plain stand-in for the Facebook sign-in and feed service: sign-in succeeds and a post is answered with an id, unless a test sets another answer.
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

	/// <summary>
	/// Set by a test to answer the next login or feed dialog otherwise than with success (a
	/// cancel, an error); used once. A login answered so stays logged out.
	/// </summary>
	public static FBResult NextAnswer;

	static FB()
	{
		Engine.Resetting += () =>
		{
			loggedIn = false;
			NextAnswer = null;
		};
	}

	static FBResult Answer(FBResult success)
	{
		FBResult answer = NextAnswer ?? success;
		NextAnswer = null;
		return answer;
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
		FBResult answer = Answer(null);
		loggedIn = answer == null;
		Engine.Print(loggedIn ? "facebook: logged in (" + scope + ")" : "facebook: login not completed");
		callback(answer ?? new FBResult("{\"access_token\":\"stand-in\"}", null));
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
		FBResult answer = Answer(null);
		if (answer == null)
		{
			posts++;
			Engine.Print("facebook: feed post " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + link);
			answer = new FBResult("{\"id\":\"post_" + posts + "\"}", null);
		}
		callback(answer);
	}
}
