/*
 * Drives the player each frame with a constant rightward speed and gravity, and jumps when
 * grounded and a touch or the Jump button arrives, then passes the step to PlayerPhysics.Move.
 * Game over stops movement and makes input restart the game. Completion halts horizontal movement
 * and starts a hopping loop. Play-again clears both flags and the velocity.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (PlayerPhysics))]
public class PlayerController : MonoBehaviour {
	public delegate void PlayerControllerBroadcaster();
	public static event PlayerControllerBroadcaster OnJump;

	private float speed = 15f, jumpHeight = 15f, gravity = 40f;
	private Vector2 amountToMove;
	private PlayerPhysics myPhysics;
	public GameManager theGameManager;
	private bool gameComplete, gameOver;
	
	// Use this for initialization
	void Start () {
		myPhysics = GetComponent<PlayerPhysics>();
		theGameManager = GameObject.FindWithTag("MainCamera").GetComponent<GameManager>();
		GameManager.OnPlayAgain += Reset;
		GameManager.OnGameComplete += HandleOnGameComplete;
		GameManager.OnGameOver += HandleOnGameOver;
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameOver) {
			if(myPhysics.grounded) {
				// Zeroing vertical speed on the ground keeps gravity from building up while
				// standing.
				amountToMove.y = 0f;
			}
			
			if (Input.touchCount > 0 || Input.GetButtonDown("Jump")) {
				if(!theGameManager.gameOver) {
					if (!gameComplete) {
						if (myPhysics.grounded) {
							amountToMove.y = jumpHeight;
							if (OnJump != null) {
								OnJump(); 
							}
						}
					} else {
						if (Input.GetTouch(0).phase == TouchPhase.Began) {
							Application.OpenURL("http://www.jumpgame.example/jumping/winner");
						}
					}
				} else { // start over!
					theGameManager.StartNewGame();
				}
			}
			
			if (!gameComplete) {
				amountToMove.x = speed;
			} else {
				amountToMove.x = 0f;
			}
			
			// Velocity is in units per second: at 0.02 s per frame gravity removes 0.8, and Move
			// receives 15 × 0.02 = 0.3 horizontally.
			amountToMove.y -= gravity * Time.deltaTime;
			
			myPhysics.Move (amountToMove * Time.deltaTime);
		} else { // gameOver
			if (Input.touchCount > 0 || Input.GetButtonDown("Jump")) {
				theGameManager.StartNewGame();
			}
		}
	}

	public void Reset() {
		gameComplete = false;
		gameOver = false;
		StopCoroutine("DoGameCompleteDance");
		amountToMove.x = 0;
		amountToMove.y = 0;
	}

	public void HandleOnGameOver ()	{
		gameOver = true;
	}
	
	public void HandleOnGameComplete () {
		gameComplete = true;
		StartCoroutine("DoGameCompleteDance");
	}

	IEnumerator DoGameCompleteDance() {
		int limit = 10000;
		// Hops roughly every 0.1 s while grounded, for up to 10000 rounds, until Reset stops it by
		// name.
		for(int i = 0; i < limit; i++) {
			if(myPhysics.grounded) {
				amountToMove.y = jumpHeight;
				amountToMove.y -= gravity * Time.deltaTime;
				myPhysics.Move (amountToMove * Time.deltaTime);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
