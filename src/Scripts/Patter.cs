/*
 * When something enters this trigger, types a random line from patterList on the main camera's
 * TextDisplay.
 */
using UnityEngine;

public class Patter : MonoBehaviour {
	public string[] patterList;
	private TextDisplay td;
	
	// Use this for initialization
	void Start () {
		td = GameObject.FindWithTag("MainCamera").GetComponent<TextDisplay>();
	}
	
	void OnTriggerEnter (Collider other) {
		td.TypeText(patterList[Random.Range(0, patterList.Length)]);
	}
}
