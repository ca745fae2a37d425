/*
 * Plays the Menu and Game scenes through the stub engine, driving frames at 1/60 s and setting the
 * same one-frame input that the host's commands set. Each test reads positions, labels, sounds and
 * the opened URL straight from the engine's static state. That state is shared, so each test
 * starts by building its scene, which clears the objects left by earlier tests. Frame counts are
 * chosen so the runner reaches the ground, gap, block or finish at the moment each assertion
 * checks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// Registers the Game scene so that Application.LoadLevel("Game") from the menu can find it.
	/// </summary>
	public GameTests() {
		Screen.width = 800;
		Screen.height = 600;
		Engine.levels["Game"] = Scenes.Game;
	}

	static Vector3 Player => GameObject.FindWithTag("Player").transform.position;
	static Vector3 Camera => GameObject.FindWithTag("MainCamera").transform.position;
	static string Label => string.Concat(GUI.labels);
	static List<string> Sounds => GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().played.ConvertAll(c => c.name);

	static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame(1f / 60f);
		}
	}

	/// <summary>
	/// The jump key is held for only the first frame; Engine clears it before the framesAfter extra
	/// frames run.
	/// </summary>
	static void Jump(int framesAfter) {
		Input.down.Add("Jump");
		Frames(1 + framesAfter);
	}

	static void Tap(int framesAfter) {
		Input.touchCount = 1;
		Frames(1 + framesAfter);
	}

	static void Game(int frames) {
		Scenes.Game();
		Frames(frames);
	}

	/// <summary>
	/// After 67 frames and a jump, the runner ends up against the block. Its default 1-wide
	/// collider stops it at x 39, half a unit short of the block's left edge at 39.5.
	/// </summary>
	static void PlayToBlock() {
		Game(67);
		Jump(100);
	}

	static List<string> TextDisplayLines(string field) {
		var display = GameObject.FindWithTag("MainCamera").GetComponent<TextDisplay>();
		// The display keeps these lines in a private field, so they are read by reflection.
		return (List<string>)typeof(TextDisplay).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display);
	}

	[Fact]
	public void PlayButtonLoadsTheGame() {
		Scenes.Menu();
		// The first click lies outside the play button and must leave the menu up; the second one
		// hits it.
		GUI.click = new Vector2(10, 10);
		Frames(1);
		Assert.Null(GameObject.FindWithTag("Player"));
		GUI.click = new Vector2(400, 470);
		Frames(1);
		Assert.NotNull(GameObject.FindWithTag("Player"));
	}

	[Fact]
	public void RunnerRunsRightOnTheGroundWithTheCameraFollowing() {
		Game(60);
		// 60 frames of 1/60 s moved the runner from x 0 to 15, i.e. 15 units a second. It rests on
		// y 0.5: the ground top is 0 and its collider is 1 high.
		Assert.Equal(15f, Player.x, 2);
		Assert.InRange(Player.y, 0.5f, 0.51f);
		Assert.InRange(Player.x - Camera.x, 0f, 1.5f);
		Assert.Equal(Player.y + 2f, Camera.y, 1);
	}

	[Fact]
	public void JumpWorksOnlyOnTheGround() {
		Game(10);
		Jump(10);
		// The second press comes while the runner is still airborne, so only the first press plays
		// a jump sound.
		Jump(11);
		Assert.Equal(new[] { "jump" }, Sounds);
		Assert.InRange(Player.y, 3f, 3.4f);
	}

	[Fact]
	public void BlockStopsTheRunnerUntilAJump() {
		PlayToBlock();
		Assert.InRange(Player.x, 38.9f, 39f);
		Jump(30);
		Assert.True(Player.x > 41f);
	}

	[Fact]
	public void PatterTriggerTypesOneOfItsLines() {
		Game(50);
		Assert.Contains(Label, Engine.components.OfType<Patter>().Single().patterList);
	}

	[Fact]
	public void FallIntoTheGapKillsTheRunner() {
		Game(140);
		// Taken after the fall; the next 60 frames must move neither the runner nor, beyond 0.01,
		// the camera.
		Vector3 player = Player, camera = Camera;
		Frames(60);
		Assert.Contains(Sounds.Single(), new[] { "scream1", "scream2" });
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<GameManager>().gameOver);
		Assert.Contains(Label, TextDisplayLines("deathPatter"));
		Assert.Equal(player, Player);
		Assert.True(Vector3.Distance(camera, Camera) < 0.01f);
	}

	[Fact]
	public void TapAfterDeathPlaysAgain() {
		Game(140);
		Tap(0);
		// A tap after death resets the runner to the Respawn point and the camera to its start in
		// the same frame.
		Assert.Equal(new Vector3(0, 1, 0), Player);
		Assert.Equal(new Vector3(0, 3, -10), Camera);
		Frames(20);
		Assert.Contains(Label, TextDisplayLines("replayPatter"));
		Assert.InRange(Player.x, 4f, 6f);
	}

	[Fact]
	public void FinishLineWinsThePrize() {
		PlayToBlock();
		Jump(120);
		float x = Player.x;
		// Cleared so that the assertion sees only a URL opened by this tap.
		Application.openedURL = null;
		Tap(30);
		Assert.Equal("YOU DID IT! TAP FOR YOUR PRIZE!", Label);
		Assert.Equal(x, Player.x);
		Assert.Equal("http://www.jumpgame.example/jumping/winner", Application.openedURL);
	}

	[Fact]
	public void EscapeQuits() {
		Game(1);
		Input.down.Add("Escape");
		Frames(1);
		Assert.True(Application.quit);
	}
}
