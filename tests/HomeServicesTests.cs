/*
 * Checks the home screen's services through the console: the sound toggle and its saved
 * SoundStatus, the language menu and the title textures, the promotion and exit-dialog prints, the
 * touch burst on Play and the screen names sent to analytics. Each test gets a prefs file of its
 * own from Game.Start. The sound test reuses that file with Game.Restart to show that the saved
 * value is read back at start. Results are read from Engine.Printed, the prefs file, and the
 * scripts' fields and textures.
 */
using System.IO;
using System.Linq;
using AIS;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class HomeServicesTests
{
	[Fact]
	public void SoundTogglesSavesAndSurvivesARestart()
	{
		AllRefrence all = Game.Start();
		HomeScript home = all.ScriptOfHome;

		// A first start saves SoundStatus=1 and plays music, so the first tap turns sound off
		// everywhere. The flag, the audio source, the file, both button textures (SoundImg 0 and
		// 2) and the extra-buttons flag all switch together.
		Game.Do("tap Sound");
		Assert.False(HomeScript.SoundCount);
		Assert.False(home.audio.isPlaying);
		Assert.Contains("SoundStatus=0", File.ReadAllLines(Game.PrefsFile));
		Assert.Same(home.SoundImg[0], home.SoundBtnGO.renderer.material.mainTexture);
		Assert.Same(home.SoundImg[2], home.SoundButtonPanel.renderer.material.mainTexture);
		Assert.False(AISExtraBtns.isBtnSoundOn);

		Game.Do("tap Sound");
		Assert.True(HomeScript.SoundCount);
		Assert.True(home.audio.isPlaying);
		Assert.Contains("SoundStatus=1", File.ReadAllLines(Game.PrefsFile));
		Assert.Same(home.SoundImg[1], home.SoundBtnGO.renderer.material.mainTexture);
		Assert.Same(home.SoundImg[3], home.SoundButtonPanel.renderer.material.mainTexture);
		Assert.True(AISExtraBtns.isBtnSoundOn);

		// A third tap leaves sound off in the file. The restart reads that value, so no music line
		// is printed and button taps print no sound lines.
		Game.Do("tap Sound");
		all = Game.Restart(Game.PrefsFile);
		Assert.False(HomeScript.SoundCount);
		Assert.False(all.ScriptOfHome.audio.isPlaying);
		Assert.Equal(0, Game.PrintedCount("music: BgSound plays"));
		Game.Do("tap Help", "tap Back", "tap Play");
		Assert.DoesNotContain(Engine.Printed, line => line.StartsWith("sound: "));
	}

	[Fact]
	public void PickingALanguageInTheMenuSwapsTheTitle()
	{
		AllRefrence all = Game.Start();

		// A language command sent before the menu is opened changes nothing; the title stays on
		// TitleArray[3].
		Game.Do("language French");
		Assert.Same(all.ScriptOfHome.TitleArray[3], all.ScriptOfHome.TitleGo.renderer.sharedMaterial.mainTexture);

		Game.Do("tap Localization");
		Assert.Equal(1, Engine.Printed.Count(line => line.StartsWith("language menu: ")));
		Game.Do("language French");
		Assert.Equal(AISLanguage.French, AISLocalizationController.GetSelectedLanguage);
		Assert.Same(all.ScriptOfHome.TitleArray[4], all.ScriptOfHome.TitleGo.renderer.sharedMaterial.mainTexture);
	}

	/// <summary>
	/// The indices follow the list order, with French at 4, which is tested above. Italian has no
	/// title of its own and shows index 3, the same as English.
	/// </summary>
	[Theory]
	[InlineData("Arabic", 0)]
	[InlineData("Chinese", 1)]
	[InlineData("Dutch", 2)]
	[InlineData("English", 3)]
	[InlineData("German", 5)]
	[InlineData("Japanese", 6)]
	[InlineData("Korean", 7)]
	[InlineData("Russian", 8)]
	[InlineData("Spanish", 9)]
	[InlineData("Italian", 3)]
	public void EachLanguageGivesItsTitle(string language, int index)
	{
		AllRefrence all = Game.Start();

		Game.Do("tap Localization", "language " + language);

		Assert.Same(all.ScriptOfHome.TitleArray[index], all.ScriptOfHome.TitleGo.renderer.sharedMaterial.mainTexture);
	}

	[Fact]
	public void MoreReachesThePromotionOncePerTapOnEachMenu()
	{
		Game.Start();

		// Each tap prints the promotion line once: on home, on the category screen after Play, and
		// on the selection screen after Easy. The count climbs 1, 2, 3.
		Game.Do("tap More");
		Assert.Equal(1, Game.PrintedCount("promotion: more games page"));
		Game.Do("tap Play", "tap More");
		Assert.Equal(2, Game.PrintedCount("promotion: more games page"));
		Game.Do("tap Easy", "tap More");
		Assert.Equal(3, Game.PrintedCount("promotion: more games page"));
	}

	[Fact]
	public void EscapeOnHomeOpensTheExitDialog()
	{
		Game.Start();

		Game.Do("escape");

		Assert.Equal(1, Game.PrintedCount("exit dialog: quit the game?"));
		Assert.True(Game.CameraIs(-30f, 0f));
	}

	[Fact]
	public void TouchingPlayBurstsParticlesAtTheTouchedPoint()
	{
		AllRefrence all = Game.Start();
		GameObject play = Game.Find("Play");
		ParticleSystem ps = play.GetComponent<PlayButton>().ps;
		Vector3 point = new Vector3(play.transform.position.x + 1f, play.transform.position.y + 0.3f, 0f);

		// Turns the world point into screen pixels for a view 16 wide and 10 high centred on
		// home's camera at (-30, 0). Here x from -38 to -22 maps to 0..ScreenWidth, and y from -5
		// to 5 maps to 0..ScreenHeight.
		Device.TouchDown(new Vector3((point.x + 30f + 8f) / 16f * Engine.ScreenWidth, (point.y + 5f) / 10f * Engine.ScreenHeight, 0f));
		Engine.Step();

		Assert.Equal(point.x, ps.transform.position.x, 3);
		Assert.Equal(point.y, ps.transform.position.y, 3);
		Assert.Equal(-1f, ps.transform.position.z, 3);
		// The printed (-29, -0.2) is Play's position moved by (1, 0.3), so Play sits at (-30,
		// -0.5).
		Assert.Equal(1, Game.PrintedCount("particles: Burst at (-29, -0.2)"));
	}

	[Fact]
	public void EachScreenReportsItsName()
	{
		Game.Start();

		Game.Do("tap Play", "tap Hard", "tap Button1");

		// Each screen reached reports its name once, in the order it was visited.
		Assert.Equal(new[] { "Home Screen", "Category of Game", "Player Selection Screen", "Game Area" }, GoogleAnalytics.instance.Hits);
	}
}
