/*
 * Lets the three computer rivals run, checks their moves, bombs and pick-ups, then kills them to
 * complete a level. Rivals 2, 3 and 4 start at (4,13), (10,4) and (10,13). The tests write the
 * matrix around those cells directly, and write rival 2's moves and speedconstant, so its next
 * steps are fixed. The level completes about a second after the last rival dies, which shows as
 * the camera moving to (30, 0).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class RivalTests
{
	[Fact]
	public void RivalsDecideWalkPlantBombsAndTakePickUps()
	{
		AllRefrence all = Game.Round("Hard", 2);
		RandomLevel level = all.ScriptOfRandomLevel;
		// The four cells next to each rival's start get code 19 and a bare object in matrixGO, so
		// any first step a rival takes lands on one.
		int[][] pickUps = { new[] { 4, 12 }, new[] { 4, 14 }, new[] { 3, 13 }, new[] { 5, 13 }, new[] { 10, 3 }, new[] { 10, 5 }, new[] { 9, 4 }, new[] { 11, 4 },
			new[] { 10, 12 }, new[] { 10, 14 }, new[] { 9, 13 }, new[] { 11, 13 } };
		foreach (int[] cell in pickUps)
		{
			level.matrix[cell[0], cell[1]] = 19;
			level.matrixGO[cell[0], cell[1]] = new GameObject("pickup");
		}
		bool moved2 = false, moved3 = false, moved4 = false, planted = false;

		Game.Do("wait 1");
		Assert.Equal(new[] { 4, 13, 10, 4, 10, 13 }, new[] { all.ScriptOfPlayer2.playerI2, all.ScriptOfPlayer2.playerJ2, all.ScriptOfPlayer3.playerI3, all.ScriptOfPlayer3.playerJ3, all.ScriptOfPlayer4.playerI4, all.ScriptOfPlayer4.playerJ4 });
		// Over 400 frames each rival must leave its start at least once, and some bomb under
		// BombOrgT must carry a player tag other than player1_bomb.
		for (int frame = 0; frame < 400; frame++)
		{
			Engine.Step();
			moved2 |= all.ScriptOfPlayer2.playerI2 != 4 || all.ScriptOfPlayer2.playerJ2 != 13;
			moved3 |= all.ScriptOfPlayer3.playerI3 != 10 || all.ScriptOfPlayer3.playerJ3 != 4;
			moved4 |= all.ScriptOfPlayer4.playerI4 != 10 || all.ScriptOfPlayer4.playerJ4 != 13;
			Transform bombs = all.ScriptOfPlayer.BombOrgT;
			for (int k = 0; k < bombs.childCount; k++)
			{
				planted |= bombs.GetChild(k).gameObject.tag.StartsWith("player") && bombs.GetChild(k).gameObject.tag != "player1_bomb";
			}
		}

		Assert.True(moved2 && moved3 && moved4);
		Assert.True(planted);
		// At least one of the twelve cells has lost its 19, so a rival took a pick-up.
		Assert.True(pickUps.Count(cell => level.matrix[cell[0], cell[1]] != 19) > 0);
		Assert.Equal(0, Engine.Exceptions);
	}

	[Fact]
	public void KillingAllThreeCompletesTheLevelASecondLater()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		// Row 4 is opened from column 5 to 11 and rival 2 is walled in at (4,13). With power 9 the
		// blast from (4,4) reaches column 4 + 9 = 13.
		for (int j = 5; j <= 11; j++)
		{
			m[4, j] = 7;
		}
		m[4, 12] = 41;
		m[3, 13] = 4;
		m[5, 13] = 4;
		m[4, 14] = 4;
		player.Bombpower = 9;

		// The player goes down, then left, to (5,3), off row 4 and column 4 and so out of the
		// cross.
		Game.Do("tap BombBtn", "tap DownBtn", "wait 0.3", "tap LeftBtn", "wait 1.8");
		Assert.Equal(new[] { 5, 3 }, new[] { player.playerI, player.playerJ });
		Assert.True(all.ScriptOfPlayer2.PlayerHitBool);
		Assert.False(Player2.Player2Live);
		Assert.Equal(1000, player.EnemyKilled_Score);

		// Rivals 3 and 4 are hit directly. With all three down, the kill score is 2000 and the
		// extra score 1000.
		all.ScriptOfPlayer3.PlayerHit(5);
		all.ScriptOfPlayer4.PlayerHit(1);
		Assert.Equal(2000, player.EnemyKilled_Score);
		Assert.Equal(1000, player.Extra_Score);
		Game.Do("wait 0.9");
		Assert.True(Game.CameraIs(0f, 0f));

		// The result screen opens between 0.9 and 1.1 s after the last kill. The total adds the
		// kill, extra, left-over time and destruction scores, is shown and kept as OldTotal_Score,
		// and replay switches to replayandnext[1].
		Game.Do("wait 0.2");
		Assert.True(Game.CameraIs(30f, 0f));
		Assert.Equal("Level Completed", player.GameStateText.text);
		Assert.Equal("Level Completed", player.GameStateTextShdw.text);
		Assert.InRange(player.LeftOverTime_Score, 1750, 1780);
		Assert.Equal(2000 + 1000 + player.LeftOverTime_Score + player.LevelDistruction_Score, player.Total_Score);
		Assert.Equal(player.Total_Score.ToString(), player.Final_Text.text);
		Assert.Equal(player.Total_Score, player.OldTotal_Score);
		Assert.Same(player.replayandnext[1], player.replaybutn.renderer.material.mainTexture);
		Assert.False(all.ScriptOfRandomLevel.enabled);
		Assert.False(player.enabled || all.ScriptOfPlayer2.enabled);
		Assert.Equal(0, Engine.Exceptions);
	}

	/// <summary>Walls rival 2 in at (4,13) but for (4,12), and has it decide to go left first.</summary>
	static Player2 WalledInGoingLeft(AllRefrence all)
	{
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[3, 13] = 4;
		m[5, 13] = 4;
		m[4, 14] = 4;
		m[4, 12] = 7;
		all.ScriptOfPlayer2.moves = 3;
		return all.ScriptOfPlayer2;
	}

	[Fact]
	public void ARivalThatStepsIntoABlastDiesAndFreesItsCell()
	{
		AllRefrence all = Game.Round();
		Player2 rival = WalledInGoingLeft(all);
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[4, 11] = 41;
		rival.speedconstant = 0.04f;

		Game.Do("wait 1.3");
		Assert.True(rival.PlayerHitBool);
		Assert.Equal(11, rival.playerJ2);
		// Rival 2 walks left into the blasting cell (4,11) and is hit there, and the cell goes
		// back to 7.
		Assert.Equal(7, m[4, 11]);
	}

	[Fact]
	public void OnNormalARivalTakesNoSpeedPickUp()
	{
		AllRefrence all = Game.Round("Normal");
		Player2 rival = WalledInGoingLeft(all);
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[4, 11] = 4;
		m[4, 12] = 11;
		all.ScriptOfRandomLevel.matrixGO[4, 12] = new GameObject("pickup");

		Game.Do("wait 1.3");
		// On Normal the rival walks onto the code-11 cell (4,12), but its speedconstant stays 0.2
		// and the cell keeps 11.
		Assert.Equal(12, rival.playerJ2);
		Assert.Equal(0.2f, rival.speedconstant);
		Assert.Equal(11, m[4, 12]);
	}
}
