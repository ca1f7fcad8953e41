/*
 * Walks the menu screens with console taps and checks where the camera sits: home at (-30, 0),
 * help at (-30, 20), category at (-60, 0), selection at (-90, 0) and the level at (0, 0). Moving
 * to a screen enables its script and disables the script of the screen left. The difficulty and
 * character taps set static state (Category.LevelCategory, Player.NumOfLife) and the players'
 * looks before the level is built.
 */
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsHomeWithMusicNotificationAlertTitleAndSpinningCharacter()
	{
		AllRefrence all = Game.Start();

		Assert.True(Game.CameraIs(-30f, 0f));
		// A first start, with no prefs file yet, saves sound as on and starts the music.
		Assert.Contains("SoundStatus=1", File.ReadAllLines(Game.PrefsFile));
		Assert.True(all.ScriptOfHome.audio.isPlaying);
		Assert.Single(Engine.Printed, line => line.StartsWith("notification set: ") && line.EndsWith(" - enemies are invading,help me..!!"));
		Assert.Equal(1, Game.PrintedCount("promotion: home alert"));
		Assert.Same(all.ScriptOfHome.TitleArray[3], all.ScriptOfHome.TitleGo.renderer.sharedMaterial.mainTexture);
		Assert.True(all.ScriptOfHome.character.activeInHierarchy);
		// The home character turns 25 degrees a second about z, so one second adds 25.
		float before = all.ScriptOfHome.character.transform.localEulerAngles.z;
		Game.Do("wait 1");
		Assert.Equal(before + 25f, all.ScriptOfHome.character.transform.localEulerAngles.z, 3);
		Assert.Equal(0, Engine.Exceptions);
	}

	[Fact]
	public void HelpHidesMoreAndBackOrEscapeReturnsHome()
	{
		AllRefrence all = Game.Start();
		GameObject more = all.ScriptOfHome.morebtn;

		Game.Do("tap Help");
		Assert.True(Game.CameraIs(-30f, 20f));
		Assert.False(more.renderer.enabled);
		Assert.False(more.collider.enabled);

		Game.Do("tap Back");
		Assert.True(Game.CameraIs(-30f, 0f));
		Assert.True(more.renderer.enabled && more.collider.enabled);

		// On help, escape goes back to home rather than opening the exit dialog it opens on home.
		Game.Do("tap Help", "escape");
		Assert.True(Game.CameraIs(-30f, 0f));
		Assert.True(more.renderer.enabled && more.collider.enabled);
		Assert.Equal(0, Game.PrintedCount("exit dialog: quit the game?"));
	}

	[Theory]
	[InlineData("Easy", 1)]
	[InlineData("Normal", 2)]
	[InlineData("Hard", 3)]
	public void DifficultySetsCategoryAndLivesAndOpensSelection(string button, int category)
	{
		AllRefrence all = Game.Start();
		// Lives are zeroed first, so the assert after the difficulty tap proves that the tap sets
		// three lives.
		Player.NumOfLife = 0;

		Game.Do("tap Play");
		Assert.True(Game.CameraIs(-60f, 0f));
		Assert.True(all.ScriptOfCategory.enabled);
		Assert.False(all.ScriptOfHome.enabled);
		Assert.Equal(0, Category.LevelCategory);

		Game.Do("tap " + button);
		Assert.Equal(category, Category.LevelCategory);
		Assert.Equal(3, Player.NumOfLife);
		Assert.True(Game.CameraIs(-90f, 0f));
		Assert.True(all.ScriptOfPlayerSelection.enabled);
		Assert.False(all.ScriptOfCategory.enabled);
	}

	[Theory]
	[InlineData("tap BackCategory")]
	[InlineData("escape")]
	public void CategoryBackGoesHome(string back)
	{
		AllRefrence all = Game.Start();
		Game.Do("tap Play", back);

		Assert.True(Game.CameraIs(-30f, 0f));
		Assert.True(all.ScriptOfHome.enabled);
		Assert.False(all.ScriptOfCategory.enabled);
		Assert.True(all.ScriptOfHome.character.activeInHierarchy);
	}

	/// <summary>
	/// The tapped character goes to player 1, and player 1's own look moves to the slot that
	/// character held. For example, Button3 gives player 1 set 3 and player 3 set 1, while players
	/// 2 and 4 keep sets 2 and 4.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 2, 3, 4)]
	[InlineData(2, 2, 1, 3, 4)]
	[InlineData(3, 3, 2, 1, 4)]
	[InlineData(4, 4, 2, 3, 1)]
	public void CharacterSwapsLooksAndStartsTheLevel(int button, int first, int second, int third, int fourth)
	{
		AllRefrence all = Game.Start();
		PlayerSelection selection = all.ScriptOfPlayerSelection;
		RuntimeAnimatorController[] controllers = { selection.controller1, selection.controller2, selection.controller3, selection.controller4 };
		Sprite[][] idle = { selection.idelimg1, selection.idelimg2, selection.idelimg3, selection.idelimg4 };

		Game.Do("tap Play", "tap Normal", "tap Button" + button);

		Assert.Same(controllers[first - 1], all.ScriptOfPlayer.animator.runtimeAnimatorController);
		Assert.Same(controllers[second - 1], all.ScriptOfPlayer2.animator.runtimeAnimatorController);
		Assert.Same(controllers[third - 1], all.ScriptOfPlayer3.animator.runtimeAnimatorController);
		Assert.Same(controllers[fourth - 1], all.ScriptOfPlayer4.animator.runtimeAnimatorController);
		Assert.Same(idle[first - 1], all.ScriptOfPlayer.idelimg);
		Assert.Same(idle[second - 1], all.ScriptOfPlayer2.idelimg);
		Assert.Same(idle[third - 1], all.ScriptOfPlayer3.idelimg);
		Assert.Same(idle[fourth - 1], all.ScriptOfPlayer4.idelimg);
		Assert.True(Game.CameraIs(0f, 0f));
		Assert.True(all.ScriptOfRandomLevel.enabled);
		Assert.False(selection.enabled);
		// The level is built as the round starts, so BoxClones already has children.
		Assert.True(all.ScriptOfRandomLevel.BoxClones.transform.childCount > 0);
		Assert.Equal(0, Engine.Exceptions);
	}

	[Theory]
	[InlineData("tap BackPlayerSelection")]
	[InlineData("escape")]
	public void SelectionBackGoesToCategory(string back)
	{
		AllRefrence all = Game.Start();
		Game.Do("tap Play", "tap Hard", back);

		Assert.True(Game.CameraIs(-60f, 0f));
		Assert.True(all.ScriptOfCategory.enabled);
		Assert.False(all.ScriptOfPlayerSelection.enabled);
	}

	[Fact]
	public void TapsOffTheButtonsOnAnotherScreensButtonOrOnAnObjectThatShowsNothingDoNothing()
	{
		AllRefrence all = Game.Start();

		// A touch at screen point (10, 790) reaches no button, so nothing changes.
		Device.TouchDown(new Vector3(10f, 790f, 0f));
		Engine.Step();
		Device.TouchUp();
		Engine.Step();
		// Easy belongs to the category screen, and Home is an object that shows nothing. The
		// console finds neither on screen and prints one line for each.
		Game.Do("tap Easy", "tap Home");

		Assert.True(Game.CameraIs(-30f, 0f));
		Assert.True(all.ScriptOfHome.enabled);
		Assert.False(all.ScriptOfCategory.enabled);
		Assert.Equal(1, Game.PrintedCount("nothing named Easy is on the screen"));
		Assert.Equal(1, Game.PrintedCount("nothing named Home is on the screen"));
	}
}
