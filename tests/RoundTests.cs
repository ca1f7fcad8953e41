/*
 * Drives a freshly started round through Game.Round and checks the generated grid, its block
 * clones, arrow-button movement, blocking cells and pick-up effects. The level and the players
 * share one int matrix, so each test reads grid cells and player fields side by side. A player's
 * own code sits on its cell, and a cell it leaves reads 7. Tests often write cells directly before
 * sending input through Game.Do, so that the path ahead of the player is known.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Matches four corner areas: rows 3 to 5 or 9 to 11, crossed with columns 2 to 6 or 11 to 14;
	/// each area holds one player start, so (4,4) is inside while (7,4) falls between the row
	/// bands.
	/// </summary>
	static bool InPocket(int i, int j)
	{
		return (i >= 3 && i <= 5 || i >= 9 && i <= 11) && (j >= 2 && j <= 6 || j >= 11 && j <= 14);
	}

	[Fact]
	public void LevelBuildsAThemedGridWithClonesAndPlacesThePlayers()
	{
		AllRefrence all = Game.Round();
		RandomLevel level = all.ScriptOfRandomLevel;
		int[,] m = level.matrix;

		// Whatever suffix follows the background prefix must reappear in both blocker texture
		// names; for example, "Background/background3" gives theme "3" and expects "Playarea/level
		// 3/blocker/1".
		string theme = level.BgMat.mainTexture.name.Substring("Background/background".Length);
		Assert.Equal("Playarea/level " + theme + "/blocker/1", level.BoxTex.mainTexture.name);
		Assert.Equal("Playarea/level " + theme + "/blocker/6", level.stoneTex.mainTexture.name);
		// Each corner start cell holds its player's code: 9, 90, 900 or 9000.
		Assert.Equal(9, m[4, 4]);
		Assert.Equal(90, m[4, 13]);
		Assert.Equal(900, m[10, 4]);
		Assert.Equal(9000, m[10, 13]);
		Assert.True(all.ScriptOfPlayer.enabled && all.ScriptOfPlayer2.enabled && all.ScriptOfPlayer3.enabled && all.ScriptOfPlayer4.enabled);
		Assert.True(all.ScriptOfButtonController.enabled);
		Assert.False(all.ScriptOfHome.morebtn.renderer.enabled || all.ScriptOfHome.morebtn.collider.enabled);
		int blocks = 0;
		for (int i = 0; i < 15; i++)
		{
			for (int j = 0; j < 16; j++)
			{
				// The whole outer ring, meaning rows 0 and 14 and columns 0 and 15, must be code
				// 1.
				if (i == 0 || j == 0 || i == 14 || j == 15)
				{
					Assert.Equal(1, m[i, j]);
				}
				// Codes 1 to 6 count as blocks; each needs an active clone at its stored position,
				// and the total must equal the children of the six clone containers.
				if (m[i, j] >= 1 && m[i, j] <= 6)
				{
					blocks++;
					Assert.Equal(level.matrixposition[i, j], level.matrixGO[i, j].transform.position);
					Assert.True(level.matrixGO[i, j].activeSelf);
				}
			}
		}
		Transform[] containers = { level.BoxClones.transform, level.ConeClone.transform, level.HouseClone.transform, level.WallClone.transform, level.brickClone.transform, level.stoneClone.transform };
		Assert.Equal(blocks, containers.Sum(c => c.childCount));
		Assert.Equal(0, Engine.Exceptions);
	}

	[Fact]
	public void EveryLevelKeepsThePocketsOpenAndWallsApartAndReplacesTheOldClones()
	{
		AllRefrence all = Game.Round();
		RandomLevel level = all.ScriptOfRandomLevel;

		// Each pass turns the level off for one step and back on, and then checks the grid it
		// holds afterwards.
		for (int round = 0; round < 12; round++)
		{
			level.enabled = false;
			Engine.Step();
			level.enabled = true;
			int[,] m = level.matrix;
			int blocks = 0;
			for (int i = 1; i < 14; i++)
			{
				for (int j = 1; j < 15; j++)
				{
					if (InPocket(i, j))
					{
						// A pocket cell may only be 7 or a player code of 9 or more.
						Assert.True(m[i, j] == 7 || m[i, j] >= 9, "pocket cell " + i + "," + j + " holds " + m[i, j]);
					}
					else if ((m[i, j] == 4 || m[i, j] == 6) && !InPocket(i - 1, j) && !InPocket(i, j - 1))
					{
						// For a 4 or 6 cell whose upper and left neighbours lie outside the
						// pockets, none of its upper, left or upper-left neighbours may also be a
						// 4 or 6.
						Assert.DoesNotContain(m[i - 1, j], new[] { 4, 6 });
						Assert.DoesNotContain(m[i, j - 1], new[] { 4, 6 });
						Assert.DoesNotContain(m[i - 1, j - 1], new[] { 4, 6 });
					}
				}
			}
			for (int i = 0; i < 15; i++)
			{
				for (int j = 0; j < 16; j++)
				{
					blocks += m[i, j] >= 1 && m[i, j] <= 6 ? 1 : 0;
				}
			}
			// Clones are counted one step later, so leftovers from the previous grid must be gone
			// by then or the totals differ.
			Engine.Step();
			Assert.Equal(blocks, level.BoxClones.transform.childCount + level.ConeClone.transform.childCount + level.HouseClone.transform.childCount
				+ level.WallClone.transform.childCount + level.brickClone.transform.childCount + level.stoneClone.transform.childCount);
		}
	}

	[Fact]
	public void HoldingAnArrowStepsCellByCellUntilReleased()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		Vector3 start = player.transform.localPosition;
		// Opening (2,4) and (2,3) lets the player at (4,4) go up twice and then left once.
		m[2, 4] = 7;
		m[2, 3] = 7;

		// One tap plus half a second moves exactly one cell: the 9 moves to row 3, row 4 reads 7,
		// the sprite rises 0.6 units and shows idle image 2.
		Game.Do("tap UpBtn", "wait 0.5");
		Assert.Equal(3, player.playerI);
		Assert.Equal(9, m[3, 4]);
		Assert.Equal(7, m[4, 4]);
		Assert.Equal(start.y + 0.6f, player.transform.localPosition.y, 4);
		Assert.Same(player.idelimg[2], player.player.sprite);

		// Holding for 0.6 s and then releasing adds exactly one more cell, to row 2, 1.2 units
		// above the start.
		Game.Do("press UpBtn", "wait 0.6", "release", "wait 0.3");
		Assert.Equal(2, player.playerI);
		Assert.Equal(start.y + 1.2f, player.transform.localPosition.y, 4);

		Game.Do("press LeftBtn", "wait 0.1", "release", "wait 0.3");
		Assert.Equal(3, player.playerJ);
		Assert.Equal(start.x - 0.6f, player.transform.localPosition.x, 4);
	}

	[Theory]
	[InlineData(4)]
	[InlineData(6)]
	[InlineData(1)]
	[InlineData(2)]
	public void APlayerDoesNotWalkIntoBlocks(int code)
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		// (4,5) is the cell to the right of the start, so each code tested must keep the player in
		// column 4 with its 9 in place.
		all.ScriptOfRandomLevel.matrix[4, 5] = code;

		Game.Do("press RightBtn", "wait 0.5", "release");

		Assert.Equal(4, player.playerJ);
		Assert.Equal(9, all.ScriptOfRandomLevel.matrix[4, 4]);
	}

	[Fact]
	public void WalkingOverPickUpsAppliesEachAndScores()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		RandomLevel level = all.ScriptOfRandomLevel;
		int[] pickUps = { 10, 11, 12, 13, 14, 18, 19 };
		for (int k = 0; k < pickUps.Length; k++)
		{
			// Seven pick-up codes fill columns 5 to 11, and the 4 at column 12 stops the walk on
			// column 11.
			level.matrix[4, 5 + k] = pickUps[k];
			level.matrixGO[4, 5 + k] = new GameObject("pickup " + pickUps[k]);
		}
		level.matrix[4, 12] = 4;
		int lives = Player.NumOfLife;

		Game.Do("press RightBtn", "wait 1.6", "release", "wait 0.3");

		Assert.Equal(11, player.playerJ);
		// Each pick-up leaves its mark: one more life, speed 0.17, bomb power 2, a shield, held
		// power 14 with its hint texture, push and two bombs.
		Assert.Equal(lives + 1, Player.NumOfLife);
		Assert.Equal(0.17f, player.speedconstant, 4);
		Assert.Equal(2, player.Bombpower);
		Assert.True(player.ProtectionShieldBool && player.panelpower2.activeSelf);
		Assert.True(player.HasPower);
		Assert.Equal(14, player.PowerNumber);
		Assert.Equal("Power/14", player.hintofpower.renderer.material.mainTexture.name);
		Assert.True(player.PushBomb && player.panelpower1.activeSelf);
		Assert.Equal(2, player.NumberOfBomb);
		// The seven pick-ups walked over add up to 700.
		Assert.Equal(700, player.LevelDistruction_Score);
		Assert.Equal("700", player.Score_Text.text);
		// Enumerable.Range(5, 6) covers columns 5 to 10; column 11, where the player stops, is not
		// checked.
		Assert.All(Enumerable.Range(5, 6), j => Assert.False(level.matrixGO[4, j].activeSelf));
	}
}
