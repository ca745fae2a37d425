using UnityEngine;

public class MenuManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		int buttonWidth = Screen.width;
		int buttonHeight = Screen.height;
		
		float buttonScaledWidth = buttonWidth * 0.95f;
		float buttonScaledHeight = buttonHeight * 0.1f;
		
		float buttonX = (buttonWidth - buttonScaledWidth) / 2;
		float buttonY = buttonHeight - 50 - buttonScaledHeight - 50;
		
		if(GUI.Button(new Rect(buttonX, buttonY, buttonScaledWidth, buttonScaledHeight), "Play!")) {
			Application.LoadLevel("Game");
		}
	}
}
