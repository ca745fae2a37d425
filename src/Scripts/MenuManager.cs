/*
 * Shows a single Play button that loads the Game scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		
		float buttonScaledWidth = screenWidth * 0.95f;
		float buttonScaledHeight = screenHeight * 0.1f;
		
		float buttonX = (screenWidth - buttonScaledWidth) / 2;
		// Places the button's bottom edge 100 pixels above the screen's bottom: on a 600-pixel
		// screen, 600 − 50 − 60 − 50 = 440, plus a height of 60 gives 500.
		float buttonY = screenHeight - 50 - buttonScaledHeight - 50;
		
		if(GUI.Button(new Rect(buttonX, buttonY, buttonScaledWidth, buttonScaledHeight), "Play!")) {
			Application.LoadLevel("Game");
		}
	}
}
