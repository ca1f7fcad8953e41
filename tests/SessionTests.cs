/*
 * Covers what surrounds a round: pausing and resuming, going home, the result screen reached by
 * losing, replay, sharing with social login, the ad dialog and sound. Game.CameraIs tells which
 * screen is showing by the camera position; x 0 is the round, -30 is home and 30 is the result
 * screen. LoseWithPoints brings a round to the result screen with a known carried score. Later
 * tests start from there and usually close the ad dialog with "ad cancel" first. Printed lines
 * counted through Game.PrintedCount stand in for checks on the HUD, ads and social calls.
 */
using System.Linq;
using AIS;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class SessionTests
{
	[Fact]
	public void PauseStopsTimerPlayersAndFusesAndResumeRestartsThem()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;

		// The first bomb stays at (4,4) while the player steps to column 3; a second press holding
		// power 15 then leaves a 30 at (4,3), and the player ends on column 2.
		Game.Do("tap BombBtn", "press LeftBtn", "wait 0.1", "release", "wait 0.2");
		player.HasPower = true;
		player.PowerNumber = 15;
		player.PowerCounter = 1;
		Game.Do("tap BombBtn", "press LeftBtn", "wait 0.1", "release", "wait 0.2");
		Assert.Equal(new[] { 8, 30, 2 }, new[] { m[4, 4], m[4, 3], player.playerJ });

		Game.Do("tap Pause");
		Assert.True(Player.GamePause);
		Assert.Equal("UI/play", player.PauseButton.renderer.material.mainTexture.name);
		Assert.True(all.ScriptOfButtonController.pausetext.activeSelf);
		string timer = player.Timer_Text.text;
		// While paused, three seconds of holding Up change nothing: the bomb is still 8, the timer
		// text is unchanged and the player stays at (4,2).
		Game.Do("press UpBtn", "wait 3", "release");
		Assert.Equal(8, m[4, 4]);
		Assert.Equal(timer, player.Timer_Text.text);
		Assert.Equal(new[] { 4, 2 }, new[] { player.playerI, player.playerJ });
		Assert.Equal(0, Engine.Exceptions);

		Game.Do("escape");
		Assert.False(Player.GamePause);
		Assert.Equal("UI/pause", player.PauseButton.renderer.material.mainTexture.name);
		Assert.False(all.ScriptOfButtonController.pausetext.activeSelf);
		// After resuming, the bomb is still 8 at 1.9 s and its blast reaches (4,5) by 2.0 s, so
		// the paused time does not count toward the fuse.
		Game.Do("wait 1.9");
		Assert.Equal(8, m[4, 4]);
		Game.Do("wait 0.1");
		Assert.Equal(41, m[4, 5]);
		Game.Do("wait 1");
		Assert.Equal(1, player.NumberOfBomb);
		Assert.NotEqual(timer, player.Timer_Text.text);
	}

	[Fact]
	public void HomeFromTheRoundClearsItAndTheCarriedScore()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		// A carried score of 500 has to be cleared by going home.
		player.OldTotal_Score = 500;

		// Dropping a bomb first lets the test check that leaving empties BombOrgT.
		Game.Do("tap BombBtn", "tap Home");

		Assert.True(Game.CameraIs(-30f, 0f));
		Assert.True(all.ScriptOfHome.enabled);
		Assert.False(all.ScriptOfButtonController.enabled || all.ScriptOfRandomLevel.enabled);
		Assert.False(player.enabled || all.ScriptOfPlayer2.enabled || all.ScriptOfPlayer3.enabled || all.ScriptOfPlayer4.enabled);
		Assert.Equal(0, player.BombOrgT.childCount);
		Assert.Equal(0, all.ScriptOfRandomLevel.BoxClones.transform.childCount);
		Assert.Equal(0, player.OldTotal_Score);
		Assert.True(all.ScriptOfHome.morebtn.collider.enabled);
	}

	/// <summary>
	/// Puts pick-up 19 above the start and a block above that, then has the player step onto the
	/// pick-up and bomb that dead end, so the round ends after the fuse with the pick-up's points
	/// carried over.
	/// </summary>
	static AllRefrence LoseWithPoints(int points)
	{
		AllRefrence all = Game.Round();
		RandomLevel level = all.ScriptOfRandomLevel;
		level.matrix[3, 4] = 19;
		level.matrixGO[3, 4] = new GameObject("pickup");
		level.matrix[2, 4] = 4;
		Game.Do("tap UpBtn", "wait 0.3", "tap BombBtn", "wait 3.1");
		Assert.True(Game.CameraIs(30f, 0f));
		Assert.Equal(points, all.ScriptOfPlayer.OldTotal_Score);
		return all;
	}

	[Fact]
	public void ReplayAfterTheLockStartsANewLevelCarryingTheTotal()
	{
		AllRefrence all = LoseWithPoints(100);
		Player player = all.ScriptOfPlayer;

		// A Replay tap straight after the ad closes does nothing, since the camera and the
		// disabled level stay put; after 1.5 s the same tap starts a new round.
		Game.Do("ad cancel", "tap ReplayButton");
		Assert.True(Game.CameraIs(30f, 0f));
		Assert.False(all.ScriptOfRandomLevel.enabled);

		Game.Do("wait 1.5", "tap ReplayButton");
		Assert.True(Game.CameraIs(0f, 0f));
		Assert.True(all.ScriptOfRandomLevel.enabled && player.enabled);
		// The new round shows 0 as its score and the carried 100 as the final total, with lives
		// back at 2 and the player back on (4,4).
		Assert.Equal("0", player.Score_Text.text);
		Assert.Equal("100", player.Final_Text.text);
		Assert.Equal(2, Player.NumOfLife);
		Assert.Equal(9, all.ScriptOfRandomLevel.matrix[4, 4]);
	}

	[Theory]
	[InlineData("tap HomeButton")]
	[InlineData("escape")]
	public void HomeFromTheResultScreenResetsTheCarriedScore(string home)
	{
		AllRefrence all = LoseWithPoints(100);

		// Both the Home button and escape must zero the carried score.
		Game.Do("ad cancel", home);

		Assert.True(Game.CameraIs(-30f, 0f));
		Assert.True(all.ScriptOfHome.enabled);
		Assert.False(all.ScriptOfButtonController.enabled);
		Assert.Equal(0, all.ScriptOfPlayer.OldTotal_Score);
	}

	[Fact]
	public void ShareScreenSharesPostsLogsOutAndGoesBack()
	{
		AllRefrence all = LoseWithPoints(100);
		GameObject logout = all.ScriptOfButtonController.logoutButton;

		Game.Do("ad cancel", "tap ShareButton");
		Assert.True(Game.CameraIs(-120f, 0f));
		Assert.False(logout.activeSelf);
		Assert.Equal(1, Game.PrintedCount("facebook: ready, logged out"));

		Game.Do("tap MultipleShare");
		// The share text must hold "my score:100follow me" after a newline, and its last line must
		// start with a store link.
		Assert.Single(Engine.Printed, line => line.StartsWith("share sheet: ") && line.Contains("\nmy score:100follow me")
			&& line.Split('\n').Last().StartsWith("https://play.google.com/store/apps/details?id="));

		// The first FbBtn logs in and posts; the second posts again without logging in again, so
		// the login line is printed only once.
		Game.Do("tap FbBtn");
		Assert.True(FB.IsLoggedIn);
		Assert.True(logout.activeSelf);
		Assert.Equal(1, Game.PrintedCount("hud: Done"));

		Game.Do("tap FbBtn");
		Assert.Equal(2, Game.PrintedCount("hud: Done"));
		Assert.Equal(1, Game.PrintedCount("facebook: logged in (publish_actions)"));

		Game.Do("tap Logout");
		Assert.False(FB.IsLoggedIn);
		Assert.False(logout.activeSelf);

		// Back and escape both return from share to the result screen at 30, and escape there goes
		// home.
		Game.Do("tap BackFromShare");
		Assert.True(Game.CameraIs(30f, 0f));
		Game.Do("tap ShareButton", "escape");
		Assert.True(Game.CameraIs(30f, 0f));
		Game.Do("escape");
		Assert.True(Game.CameraIs(-30f, 0f));
	}

	[Theory]
	[InlineData("{\"cancelled\":true}", null, "hud: Cancelled (error)", true)]
	[InlineData("{}", null, "hud: Failed (error)", true)]
	[InlineData(null, "network down", "hud: Failed (error)", true)]
	[InlineData(null, "login refused", "hud: Failed (error)", false)]
	public void AFeedOrLoginThatDoesNotGoThroughShowsWhy(string text, string error, string hud, bool loggedIn)
	{
		LoseWithPoints(100);
		Game.Do("ad cancel", "tap ShareButton");
		if (loggedIn)
		{
			Game.Do("tap FbBtn");
		}

		// FB.NextAnswer sets the reply the next tap gets: a cancelled flag shows Cancelled, while
		// an empty object or an error shows Failed; a refused login leaves the player logged out
		// with Logout hidden.
		FB.NextAnswer = new FBResult(text, error);
		Game.Do("tap FbBtn");

		Assert.Equal(1, Game.PrintedCount(hud));
		Assert.Equal(loggedIn, FB.IsLoggedIn);
		Assert.Equal(loggedIn, Game.Find("Logout").activeSelf);
	}

	[Fact]
	public void TheAdDialogOpensAtARoundsEndAndHoldsTheScreenUntilCancelOnlyClosesIt()
	{
		AllRefrence all = LoseWithPoints(100);
		Assert.Equal(1, Game.PrintedCount("ads: dialog shown"));

		// While the dialog is open, Home and escape are ignored and the camera stays on the result
		// screen.
		Game.Do("wait 1.5", "tap HomeButton", "escape");
		Assert.True(Game.CameraIs(30f, 0f));

		Game.Do("ad cancel");
		Assert.True(Game.CameraIs(30f, 0f));
		Assert.False(AISAdsScreen.Instance.gameObject.activeSelf);
		Assert.True(InputX.enabled);

		// Here "ad ok" and the final "ad cancel" each come with no dialog open, which gives two
		// "no ad dialog is open" lines and no second dialog.
		Game.Do("tap HomeButton", "ad ok", "tap Play", "ad cancel");
		Assert.True(Game.CameraIs(-60f, 0f));
		Assert.False(all.ScriptOfRandomLevel.enabled);
		Assert.Equal(1, Game.PrintedCount("ads: dialog shown"));
		Assert.Equal(2, Game.PrintedCount("no ad dialog is open"));
	}

	[Fact]
	public void TheAdDialogsOkReplays()
	{
		AllRefrence all = LoseWithPoints(100);

		// OK on the dialog goes straight into a new round.
		Game.Do("wait 1.5", "ad ok");
		Assert.True(Game.CameraIs(0f, 0f));
		Assert.True(all.ScriptOfRandomLevel.enabled);
		Assert.False(AISAdsScreen.Instance.gameObject.activeSelf);
		Assert.Equal(1, Game.PrintedCount("ads: dialog closed"));
		Assert.True(InputX.enabled);
		Assert.Equal(0, Engine.Exceptions);
	}

	[Fact]
	public void SoundOnTheGameScreenTogglesLikeHome()
	{
		AllRefrence all = Game.Round();
		HomeScript home = all.ScriptOfHome;

		// Each tap flips HomeScript.SoundCount, starts or stops the home audio and swaps between
		// SoundImg 2 and 3.
		Game.Do("tap Sound");
		Assert.False(HomeScript.SoundCount);
		Assert.False(home.audio.isPlaying);
		Assert.Same(home.SoundImg[2], home.SoundButtonPanel.renderer.material.mainTexture);

		Game.Do("tap Sound");
		Assert.True(HomeScript.SoundCount);
		Assert.True(home.audio.isPlaying);
		Assert.Same(home.SoundImg[3], home.SoundButtonPanel.renderer.material.mainTexture);
	}
}
