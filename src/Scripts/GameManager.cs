/*
 * Runs the game state from the camera object. It points the camera at the player, then watches
 * each frame for the player crossing the finish line's x or dying. It raises completion and
 * game-over once each, until StartNewGame raises play-again and clears both flags. It also plays
 * jump and scream sounds when other components raise their events.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GameObject player;
	private GameCamera cam;
	public bool gameOver;
	private bool gameComplete;
	private float finishX;
	public AudioClip jumpSound;
	public AudioClip[] screamSounds;

	public delegate void GameState();
	public static event GameState OnPlayAgain;
	public static event GameState OnGameComplete;
	public static event GameState OnGameOver;
	
	void Start () {
		cam = GetComponent<GameCamera>();
		cam.SetTarget(player.GetComponent<BoxCollider>().transform);
		finishX = GameObject.FindWithTag("Finish").transform.position.x;
		PlayerController.OnJump += HandleOnJump;
		FallenDetection.OnFallen += HandleOnFallen;
	}
	
	// Update is called once per frame
	void Update () {
		checkIfPassedFinishLine();
		// The gameOver check makes the event fire only on the first frame that playerDied is seen,
		// not on every frame after it.
		if(!gameOver && player.GetComponent<PlayerPhysics>().playerDied) {
			gameOver = true;
			if(OnGameOver != null) {
				OnGameOver();
			}
		}
	}

	public void StartNewGame() {
		if(OnPlayAgain != null) {
			OnPlayAgain();
		}
		gameOver = false;
		gameComplete = false;
	}

	private void checkIfPassedFinishLine() {
		if (player.GetComponent<BoxCollider>().transform.position.x >= finishX && !gameComplete) {
			gameComplete = true;
			if (OnGameComplete != null) {
				OnGameComplete();
			}
		}
	}

	void OnGUI() {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}

	void HandleOnJump() {
		audio.PlayOneShot(jumpSound, 0.5f);
	}

	void HandleOnFallen() {
		audio.PlayOneShot(screamSounds[Random.Range(0, screamSounds.Length)], 0.7f);
	}
}
