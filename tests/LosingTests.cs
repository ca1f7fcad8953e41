/*
 * Plays out the ways a round is lost: standing in one's own bomb's cross with or without a shield,
 * losing on the last life, and running out of time. The asserts pin the timing. The game camera
 * stays at (0, 0) until about a second after the loss, then moves to the result screen at (30, 0).
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class LosingTests
{
	[Fact]
	public void HitWithoutAShieldThePlayerDiesAndTheLevelFailsASecondLater()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;

		// The player never leaves (4,4), so the blast, due by about 2 s, hits it.
		Game.Do("tap BombBtn", "wait 2.1");
		Assert.True(player.PlayerHitBool);
		Assert.True(Player.GameOver);
		Assert.Contains(player.player.sprite, new[] { player.idelimg[4], player.idelimg[5] });
		Assert.True(Game.CameraIs(0f, 0f));

		Game.Do("wait 1");
		Assert.True(Game.CameraIs(30f, 0f));
		// The difficulty tap inside Game.Round set 3 lives, so one is lost here.
		Assert.Equal(2, Player.NumOfLife);
		Assert.Equal("2", player.LifeText.text);
		Assert.Equal("level failed", player.GameStateText.text);
		Assert.True(player.ReplayButtonGO.collider.enabled);
		Assert.Equal(1f, player.replaybutn.renderer.material.color.a);
		Assert.False(all.ScriptOfRandomLevel.enabled);
		Game.Do("wait 0.5");
		Assert.False(player.player.enabled);
		Assert.Equal(0, Engine.Exceptions);
	}

	[Fact]
	public void AShieldTakesOneHit()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		player.ProtectionShieldBool = true;

		Game.Do("tap BombBtn", "wait 2.1");

		Assert.False(player.PlayerHitBool);
		Assert.False(player.ProtectionShieldBool);
		Assert.False(Player.GameOver);
		Assert.Equal(9, all.ScriptOfRandomLevel.matrix[4, 4]);
	}

	[Fact]
	public void OnTheLastLifeItIsGameOverAndReplayIsDimmedAndOff()
	{
		AllRefrence all = Game.Round();
		Player player = all.ScriptOfPlayer;
		// This is set after the round starts because the difficulty tap resets lives to 3. With
		// one life left the count is not lowered, and replay is dimmed to half alpha with its
		// collider off.
		Player.NumOfLife = 1;

		Game.Do("tap BombBtn", "wait 3.1");

		Assert.True(Game.CameraIs(30f, 0f));
		Assert.Equal(1, Player.NumOfLife);
		Assert.Equal("game over", player.GameStateText.text);
		Assert.Equal(0.5f, player.replaybutn.renderer.material.color.a);
		Assert.False(player.ReplayButtonGO.collider.enabled);
	}

	[Fact]
	public void WhenTheTimerRunsOutItIsTimesUp()
	{
		AllRefrence all = Game.Round("Easy", 3);
		Player player = all.ScriptOfPlayer;
		int[,] m = all.ScriptOfRandomLevel.matrix;
		m[3, 4] = 1;
		m[5, 4] = 1;
		m[4, 3] = 1;
		m[4, 5] = 1;

		// At 179.9 s the Easy round still runs. By 181.1 s the timer has ended and the result
		// screen shows times up, with no left-over time score.
		Game.Do("wait 179.9");
		Assert.True(Game.CameraIs(0f, 0f));

		Game.Do("wait 1.2");
		Assert.True(Game.CameraIs(30f, 0f));
		Assert.Equal("times up", player.GameStateText.text);
		Assert.Equal(0, player.LeftOverTime_Score);
		Assert.Equal(0, Engine.Exceptions);
	}
}
