using UnityEngine;

public class FallenDetection : MonoBehaviour {
	/// <summary>
	/// Static event, so every subscriber hears any FallenDetection trigger in the scene.
	/// </summary>
	public delegate void FallenDetectionBroadcaster();
	public static event FallenDetectionBroadcaster OnFallen;

	private BoxCollider playerBox;

	
	void Start() {
		playerBox = GameObject.FindWithTag("Player").GetComponent<BoxCollider>();
		Debug.Log (playerBox);
	}


	/// <summary>
	/// Sent when another object enters a trigger collider attached to this
	/// object.
	/// </summary>
	/// <param name="other">The other Collider involved in this collision.</param>
	void OnTriggerEnter(Collider other) {
		Debug.Log ("PLAYER HAS FALLEN!");
		// Null when nothing has subscribed; invoking it then would throw.
		if (OnFallen != null) {
			OnFallen();
		}
	}
}
