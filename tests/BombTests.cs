/*
 * Drives fresh seeded rounds through the console with Game.Round and Game.Do and follows a bomb's
 * life on the level matrix: planted on the player's cell, blasting by about two seconds, then
 * cleared a second later. It also covers how blasts stop at or break blocks, chain to other bombs
 * and use up a shield. Each test writes matrix cells, matrixGO and player fields directly before
 * acting, so the outcome depends on those cells. Times are sums of the wait commands, e.g. 0.4 +
 * 1.6 = 2.0 s from planting to the blast.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BombTests
{
	[Fact]
	public void ABombIsPlantedBlastsItsCrossAndComesBack()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		RandomLevel level = all.ScriptOfRandomLevel;
		int[,] m = level.matrix;

		Game.Do("tap BombBtn");
		GameObject bomb = level.matrixGO[4, 4];
		BombScript script = bomb.GetComponent<BombScript>();
		Assert.Equal(8, m[4, 4]);
		// The planted bomb is a fresh copy, not the scriptOfbomb that AllRefrence holds.
		Assert.NotSame(all.scriptOfbomb, script);
		Assert.Same(player.BombParent.transform, bomb.transform.parent);
		Assert.Equal("player1_bomb", bomb.tag);
		Assert.Same(bomb.transform, script.bom.transform.parent);
		Assert.True(script.bom.activeSelf);
		Assert.Equal(6 + 4, bomb.transform.childCount);
		// The player's only bomb is now in use, so the count is zero until it comes back after the
		// blast.
		Assert.Equal(0, player.NumberOfBomb);

		// Pressing left for 0.4 s moves the player two cells, from column 4 to 2, out of the
		// cross. Another 1.6 s makes 2.0 s from planting, when the four neighbours read 41 and the
		// bomb body has given way to the center object.
		Game.Do("press LeftBtn", "wait 0.4", "release", "wait 1.6");
		Assert.Equal(2, player.playerJ);
		Assert.Equal(new[] { 41, 41, 41, 41 }, new[] { m[3, 4], m[5, 4], m[4, 3], m[4, 5] });
		Assert.False(script.bom.activeSelf);
		Assert.True(script.center.activeSelf);

		// A second later the cross and the bomb's own cell are back to 7. The bomb object is
		// destroyed, which the stub's == reports as null, and the bomb is back with the player.
		Game.Do("wait 1");
		Assert.Equal(new[] { 7, 7, 7, 7, 7 }, new[] { m[4, 4], m[3, 4], m[5, 4], m[4, 3], m[4, 5] });
		Assert.True(bomb == null);
		Assert.Equal(1, player.NumberOfBomb);
		Assert.False(player.PlayerHitBool);
		Assert.Equal(0, Engine.Exceptions);
	}

	[Fact]
	public void ABlastStopsAtBlocksAndBreaksTheSoftOnesSometimesLeavingAPickUp()
	{
		// Seed 9 restarts UnityEngine.Random, so whether the brick leaves a pick-up is the same on
		// every run.
		AllRefrence all = Game.Round("Hard", 9);
		Player player = all.ScriptOfPlayer;
		RandomLevel level = all.ScriptOfRandomLevel;
		int[,] m = level.matrix;
		player.Bombpower = 3;
		m[4, 5] = 7;
		Game.Block(all, 4, 6, 4);
		GameObject farCone = Game.Block(all, 4, 7, 2);
		GameObject cone = Game.Block(all, 3, 4, 2);
		GameObject house = Game.Block(all, 2, 4, 3);
		GameObject brick = Game.Block(all, 4, 2, 5);
		// Row 4 is set to 7 from row 6 to row 8 and closed by a 4 at row 9. Pressing down for 0.9
		// s takes the player to row 8, one cell past rows 5 to 7, which power 3 reaches.
		m[6, 4] = 7;
		m[7, 4] = 7;
		m[8, 4] = 7;
		m[9, 4] = 4;

		Game.Do("tap BombBtn", "press DownBtn", "wait 0.9", "release", "wait 1.7");
		Assert.Equal(8, player.playerI);
		Assert.False(player.PlayerHitBool);
		Assert.Equal(30, player.LevelDistruction_Score);
		Assert.Equal("30", player.Score_Text.text);
		// Upward the cone at (3,4) breaks and the blast stops there, so the house at (2,4) keeps
		// code 3. Rightward the wall at (4,6) stops the blast before the far cone at (4,7).
		Assert.False(cone.activeSelf);
		Assert.Equal(2, m[4, 7]);
		Assert.True(farCone.activeSelf);
		Assert.Equal(3, m[2, 4]);
		Assert.True(house.activeSelf);
		// Leftward the brick at (4,2) becomes code 18 with the Power/18 texture. Over the next
		// tenth of a second it rises above its cell position and keeps moving.
		Assert.Equal(18, m[4, 2]);
		Assert.Equal("Power/18", brick.renderer.material.mainTexture.name);
		float y = brick.transform.localPosition.y;
		Game.Do("wait 0.1");
		Assert.True(brick.transform.localPosition.y > level.matrixposition[4, 2].y && brick.transform.localPosition.y != y);
		Game.Do("wait 0.5");
		Assert.Equal(18, m[4, 2]);
		Assert.Equal(7, m[3, 4]);
	}

	[Fact]
	public void ABlastSetsOffABombInReachAndHitsAPlayerInReach()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		RandomLevel level = all.ScriptOfRandomLevel;
		int[,] m = level.matrix;
		player.Bombpower = 2;
		// Two bombs of power 2: the first, at (4,4), reaches (6,4), where the second is planted,
		// and the second reaches (8,4), where the player stops.
		player.NumberOfBomb = 2;
		m[6, 4] = 7;
		m[7, 4] = 7;
		m[8, 4] = 7;

		Game.Do("tap BombBtn", "press DownBtn", "wait 0.4", "release", "wait 0.1", "tap BombBtn", "press DownBtn", "wait 0.4", "release");
		Assert.Equal(8, player.playerI);
		BombScript second = level.matrixGO[6, 4].GetComponent<BombScript>();
		Assert.False(player.PlayerHitBool);

		// About 0.9 s of taps and waits plus 1.1 s is 2.0 s after the first bomb, when it blasts.
		// The second, planted about half a second later, has not run out its own timer, so its
		// effect and the hit on the player show the chain.
		Game.Do("wait 1.1");
		Assert.True(second.Effectbool);
		Assert.True(player.PlayerHitBool);
		Assert.True(Player.GameOver);
	}

	[Fact]
	public void AShieldTakesOneBlastOnAPickUpCell()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;

		// The player plants at (4,4) and steps right onto (4,5), inside the one-cell cross of
		// default power. That cell is then given code 12 and the shield is switched on.
		Game.Do("tap BombBtn", "tap RightBtn", "wait 0.3");
		Assert.Equal(5, player.playerJ);
		m[4, 5] = 12;
		player.ProtectionShieldBool = true;
		Game.Do("wait 2");
		Assert.False(player.ProtectionShieldBool);
		Assert.False(player.PlayerHitBool);
	}
}
