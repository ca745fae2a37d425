/*
 * Keeps the camera at the offset it had from its target at start, and eases toward that goal each
 * frame. SetTarget must run before Start measures the offset. Game-over and fall events freeze the
 * last goal, and play-again restores the starting position and resumes following.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
	private Transform target;
	private Vector3 myResetPosition;


	private float xOffset, yOffset, zOffset, smoothing = 10f;
	private Vector3 tempTargetPosition;
	private Vector3 frozenTarget;
	private bool targetIsFrozen;

	// Use this for initialization
	void Start () {
		setupPositions();
		GameManager.OnPlayAgain += Reset;
		GameManager.OnGameOver += HandleOnGameOver;
		FallenDetection.OnFallen += HandleOnFallen;
	}

	void Reset() {
		transform.position = myResetPosition;
		targetIsFrozen = false;
	}

	void HandleOnGameOver () {
		targetIsFrozen = true;
		frozenTarget = tempTargetPosition;
	}
	
	void HandleOnFallen ()	{
		targetIsFrozen = true;
		frozenTarget = tempTargetPosition;
	}
	
	private void setupPositions() {
		myResetPosition = transform.position;
		xOffset = transform.position.x - target.position.x;
		yOffset = transform.position.y - target.position.y;
		zOffset = transform.position.z - target.position.z;
	}

	public void SetTarget(Transform t) {
		target = t;
	}
	
	// LateUpdate is called after all Update functions
	void LateUpdate () {
		if (target) {
			if (!targetIsFrozen) {
				tempTargetPosition = new Vector3(target.position.x + xOffset, target.position.y + yOffset, target.position.z + zOffset);
				// The Lerp factor is 10 × deltaTime, so at 0.02 s per frame the camera covers 20%
				// of the remaining gap and trails the target rather than snapping to it.
				transform.position = Vector3.Lerp(transform.position, tempTargetPosition, smoothing * Time.deltaTime);
			} else {
				transform.position = Vector3.Lerp(transform.position, frozenTarget, smoothing * Time.deltaTime);
			}
		}
	}
}
