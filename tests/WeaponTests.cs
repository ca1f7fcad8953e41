/*
 * Checks the held weapon powers and bomb pushing on a "Hard" round built with a chosen seed. Armed
 * opens row 4, walls rival 2 in, and hands player 1 a power number with a use counter of 0; each
 * test names the weapon its number arms. WalkTo, StepUntil and direct Engine.Step calls move time
 * frame by frame, so timings can be checked to a tenth of a second. Grid codes are read straight
 * from the shared matrix, and the cells a blast covers read 41 before going back to 7.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Player 1 holds a weapon pick-up; rival 2 sits walled in at (4,13) with its one way out at (4,12).</summary>
public class WeaponTests
{
	static AllRefrence Armed(int power, int seed = 1)
	{
		AllRefrence all = Game.Round("Hard", seed);
		int[,] m = all.ScriptOfRandomLevel.matrix;
		// Columns 5 to 11 are opened so the player can walk from column 4 to the rival's way out.
		for (int j = 5; j <= 11; j++)
		{
			m[4, j] = 7;
		}
		m[3, 13] = 4;
		m[5, 13] = 4;
		m[4, 14] = 4;
		Player player = all.ScriptOfPlayer;
		player.HasPower = true;
		player.PowerNumber = power;
		player.PowerCounter = 0;
		return all;
	}

	/// <summary>Walks to rival 2's way out, (4,12), and lays the held mine or gum there.</summary>
	static AllRefrence LaidOnTheWayOut(int power)
	{
		AllRefrence all = Armed(power, 4);
		WalkTo(all.ScriptOfPlayer, 12);
		Game.Do("tap BombBtn");
		return all;
	}

	/// <summary>Walks fast along row 4 and stops on column j.</summary>
	static void WalkTo(Player player, int j)
	{
		// Column j must be reachable along row 4, because the loop stops only when playerJ equals
		// it; the trailing 0.1 s wait lets the move finish after release.
		player.speedconstant = 0.04f;
		EngineConsole.Press(j > player.playerJ ? "RightBtn" : "LeftBtn");
		while (player.playerJ != j)
		{
			Engine.Step();
		}
		EngineConsole.Release();
		Game.Do("wait 0.1");
	}

	static void StepUntil(System.Func<bool> condition, float seconds)
	{
		// Allows seconds / DeltaTime frames, so with a 0.02 s step 20 s gives 1000 frames; the
		// final assert fails the test if the condition never became true.
		for (int frame = 0; frame < seconds / Engine.DeltaTime && !condition(); frame++)
		{
			Engine.Step();
		}
		Assert.True(condition());
	}

	[Fact]
	public void AGrenadeFliesTwoCellsAndBlastsACross()
	{
		AllRefrence all = Armed(14);
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		// With (4,5) blocked, Right only turns the player; the grenade lands two cells on at
		// (4,6), and (3,6), (5,6) and the cone at (4,7) form the rest of the cross.
		m[4, 5] = 4;
		m[3, 6] = 7;
		m[5, 6] = 7;
		GameObject cone = Game.Block(all, 4, 7, 2);

		Game.Do("tap RightBtn", "tap BombBtn");
		Assert.Equal(4, player.playerJ);
		Assert.Equal(1, player.PowerCounter);
		Assert.True(player.HasPower);
		Transform grenade = player.BombOrgT.GetChild(0);
		Game.Do("wait 0.4");
		Assert.Equal(all.ScriptOfRandomLevel.matrixposition[4, 6].x, grenade.localPosition.x, 3);
		// The four cross cells read 41 while the block at (4,5) stays 4, so the flight passes over
		// it.
		Assert.Equal(new[] { 41, 41, 41, 41, 4 }, new[] { m[4, 6], m[3, 6], m[5, 6], m[4, 7], m[4, 5] });
		Assert.False(cone.activeSelf);

		Game.Do("wait 1");
		Assert.Equal(new[] { 7, 7, 7, 7 }, new[] { m[4, 6], m[3, 6], m[5, 6], m[4, 7] });
		Assert.True(grenade == null);

		// A second use sets the counter to 2, and that removes the power and its hint.
		Game.Do("tap BombBtn");
		Assert.Equal(2, player.PowerCounter);
		Assert.False(player.HasPower);
		Assert.False(player.hintofpower.activeSelf);
	}

	[Fact]
	public void AGrenadeIsRefusedOntoAStoneAndPastTheBorder()
	{
		AllRefrence all = Armed(14);
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[4, 5] = 4;
		// A stone, code 6, on the landing cell refuses the throw: the counter stays 0 and no
		// projectile is made.
		m[4, 6] = 6;

		Game.Do("tap RightBtn", "tap BombBtn");
		Assert.Equal(0, player.PowerCounter);
		Assert.Equal(0, player.BombOrgT.childCount);

		m[2, 4] = 7;
		m[1, 4] = 7;
		// From row 1 facing up, the landing cell would be past the border, and the throw is
		// refused the same way.
		Game.Do("press UpBtn", "wait 0.8", "release", "wait 0.3");
		Assert.Equal(1, player.playerI);
		Game.Do("tap BombBtn");
		Assert.Equal(0, player.PowerCounter);
		Assert.True(player.HasPower);
		Assert.Equal(0, player.BombOrgT.childCount);
	}

	[Fact]
	public void AMineHidesGoesOffUnderARivalAndSparesItsOwner()
	{
		AllRefrence all = LaidOnTheWayOut(15);
		Player player = all.ScriptOfPlayer;
		Player2 rival = all.ScriptOfPlayer2;
		int[,] m = all.ScriptOfRandomLevel.matrix;

		// The mine shows as 30 tagged Player1Mine; its owner crosses it twice without harm, it
		// hides once the owner leaves, and the rival stepping onto (4,12) is hit for 1000.
		Assert.Equal(30, m[4, 12]);
		GameObject mine = all.ScriptOfRandomLevel.matrixGO[4, 12];
		Assert.Equal("Player1Mine", mine.tag);
		WalkTo(player, 11);
		WalkTo(player, 12);
		Assert.False(player.PlayerHitBool);
		Assert.Equal(30, m[4, 12]);
		WalkTo(player, 6);
		Assert.False(mine.renderer.enabled);

		StepUntil(() => rival.PlayerHitBool, 20f);
		Assert.Equal(12, rival.playerJ2);
		Assert.Equal(1000, player.EnemyKilled_Score);
		Game.Do("wait 0.5");
		Assert.True(mine == null);
	}

	[Fact]
	public void ARocketFliesUntilItHitsAPlayerOrABlock()
	{
		AllRefrence all = Armed(16);
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[3, 4] = 4;
		GameObject house = Game.Block(all, 2, 4, 3);

		// The block at (3,4) makes Up only a turn; once the cell is cleared, the rocket climbs and
		// removes the house at (2,4), leaving 7.
		Game.Do("tap UpBtn");
		Assert.Equal(4, player.playerI);
		m[3, 4] = 7;
		Game.Do("tap BombBtn");
		Transform rocket = player.BombOrgT.GetChild(0);
		Game.Do("wait 0.06");
		Assert.True(rocket.localPosition.y > player.transform.localPosition.y);
		Game.Do("wait 0.3");
		Assert.False(house.activeSelf);
		Assert.Equal(7, m[2, 4]);

		// Facing right along the open row, the rocket reaches the rival at (4,13).
		Game.Do("tap RightBtn", "tap BombBtn");
		StepUntil(() => all.ScriptOfPlayer2.PlayerHitBool, 2f);
		Assert.Equal(1000, player.EnemyKilled_Score);
		Game.Do("wait 1");
		Assert.Equal(0, player.BombOrgT.childCount);

		player.HasPower = true;
		player.PowerCounter = 0;
		// A temporary block makes Left only a turn; the rocket then stops at column 2 against the
		// 4 at (4,1), which stays 4.
		m[4, 3] = 4;
		Game.Do("tap LeftBtn");
		m[4, 3] = 7;
		m[4, 1] = 4;
		Game.Do("tap BombBtn");
		rocket = player.BombOrgT.GetChild(0);
		Game.Do("wait 0.3");
		Assert.Equal(all.ScriptOfRandomLevel.matrixposition[4, 2].x, rocket.localPosition.x, 3);
		Game.Do("wait 0.6");
		Assert.True(rocket == null);
		Assert.Equal(4, m[4, 1]);
	}

	[Fact]
	public void GumSlowsARivalForTenSeconds()
	{
		AllRefrence all = LaidOnTheWayOut(17);
		Player player = all.ScriptOfPlayer;
		Player2 rival = all.ScriptOfPlayer2;
		int[,] m = all.ScriptOfRandomLevel.matrix;

		// Gum shows as 34 tagged player1_gum; the rival's speed reads 0.5 from stepping on it
		// through 9.9 s, and 0.2 again after 10.1 s.
		Assert.Equal(34, m[4, 12]);
		Assert.Equal("player1_gum", all.ScriptOfRandomLevel.matrixGO[4, 12].tag);
		WalkTo(player, 6);

		StepUntil(() => rival.playerJ2 == 12, 20f);
		Assert.Equal(0.5f, rival.speedconstant);
		Game.Do("wait 9.9");
		Assert.Equal(0.5f, rival.speedconstant);
		Game.Do("wait 0.2");
		Assert.Equal(0.2f, rival.speedconstant);
	}

	[Fact]
	public void IceFreezesARivalForEightSecondsThenGoes()
	{
		AllRefrence all = Armed(20, 6);
		Player player = all.ScriptOfPlayer;
		Player2 rival = all.ScriptOfPlayer2;

		WalkTo(player, 11);
		// Ice thrown from column 11 pauses the rival within 0.3 s; it stays paused through the 7 s
		// wait, and 1.2 s later both the pause and the ice object are gone.
		Game.Do("tap RightBtn", "tap BombBtn");
		Transform ice = player.BombOrgT.GetChild(0);
		Game.Do("wait 0.3");
		Assert.True(rival.PlayerPause2);
		WalkTo(player, 6);

		Game.Do("wait 7");
		Assert.True(rival.PlayerPause2);
		Assert.True(ice != null);
		Game.Do("wait 1.2");
		Assert.False(rival.PlayerPause2);
		Assert.True(ice == null);
	}

	[Fact]
	public void FireBurnsBlocksAndHitsARival()
	{
		AllRefrence all = Armed(21);
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;

		WalkTo(player, 11);
		GameObject cone = Game.Block(all, 4, 12, 2);
		// Fire from column 11 burns the cone at (4,12), hits the rival for 1000, marks the cell 41
		// and leaves an object named 413fireblasts; the cell is back to 7 after 1.2 s.
		Game.Do("tap RightBtn", "tap BombBtn", "wait 0.3");

		Assert.False(cone.activeSelf);
		Assert.True(all.ScriptOfPlayer2.PlayerHitBool);
		Assert.Equal(1000, player.EnemyKilled_Score);
		Assert.Equal(41, m[4, 12]);
		Assert.Contains(Engine.Objects, go => go.name == "413fireblasts");
		Game.Do("wait 1.2");
		Assert.Equal(7, m[4, 12]);
	}

	[Fact]
	public void PushSlidesABombToTheLastFreeCellWhereItBlastsForItsOwner()
	{
		AllRefrence all = Armed(18);
		Player player = all.ScriptOfPlayer;
		// Power is cleared so that BombBtn lays a plain bomb at (4,4), and PushBomb lets the
		// player push it.
		player.HasPower = false;
		player.PushBomb = true;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[4, 7] = 4;

		Game.Do("tap BombBtn", "tap LeftBtn", "wait 0.3");
		Assert.Equal(3, player.playerJ);
		GameObject bomb = all.ScriptOfRandomLevel.matrixGO[4, 4];
		// Pushed right, the bomb slides to (4,6), the last free cell before the block at (4,7),
		// and its old cell reads 7.
		Game.Do("tap RightBtn", "wait 0.25");
		Assert.Equal(all.ScriptOfRandomLevel.matrixposition[4, 6].x, bomb.transform.position.x, 3);
		Assert.Equal(7, m[4, 4]);
		Game.Do("wait 0.1");
		// The blast covers columns 5 and 6, stops at the block that stays 4, and spares the owner
		// on column 3.
		Assert.Equal(new[] { 41, 41 }, new[] { m[4, 6], m[4, 5] });
		Assert.Equal(4, m[4, 7]);
		Assert.False(player.PlayerHitBool);
		Game.Do("wait 1");
		Assert.Equal(1, player.NumberOfBomb);
		Assert.True(bomb == null);
	}

	[Fact]
	public void ARocketThatBreaksABlockGoesNoFurther()
	{
		AllRefrence all = Armed(16);
		GameObject cone = Game.Block(all, 4, 12, 2);

		// Breaking the cone at (4,12) uses up the rocket, so the rival at (4,13) is not hit.
		Game.Do("tap RightBtn", "tap BombBtn", "wait 1.5");
		Assert.False(cone.activeSelf);
		Assert.False(all.ScriptOfPlayer2.PlayerHitBool);
		Assert.Equal(0, all.ScriptOfPlayer.BombOrgT.childCount);
	}

	[Fact]
	public void ARivalsPushedBombBlastsWhereItSlidThoughTheRivalTurns()
	{
		AllRefrence all = Armed(18);
		Player player = all.ScriptOfPlayer;
		Player2 rival = all.ScriptOfPlayer2;
		player.HasPower = false;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		// The rival's way out stays shut while the player walks to column 10, lays a bomb there
		// and steps down to (5,10).
		m[4, 12] = 4;
		m[5, 10] = 7;
		WalkTo(player, 10);
		m[4, 7] = 4;
		m[3, 10] = 7;
		Game.Do("tap BombBtn", "tap DownBtn");
		Assert.Equal(5, player.playerI);

		// Reopening the way out and giving the rival push, a fast speed and moves set to 3 lets it
		// push the bomb off (4,10).
		m[4, 12] = 7;
		rival.PushBomb = true;
		rival.speedconstant = 0.04f;
		rival.moves = 3;
		StepUntil(() => m[4, 10] == 7, 2f);
		// With moves set to 1, the bomb blasts at columns 9 and 8 near the block at (4,7), while
		// the rival has turned up to row 3 and the player at (5,10) is not hit.
		rival.moves = 1;
		StepUntil(() => m[4, 9] == 41, 1f);
		Assert.Equal(3, rival.playerI2);
		Assert.Equal(41, m[4, 8]);
		Assert.False(player.PlayerHitBool);
	}
}
