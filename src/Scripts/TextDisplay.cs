/*
 * Shows one line of wrapped text across the top of the screen, revealed one character at a time.
 * TypeText restarts the reveal with new text and cancels any running one. GameManager events call
 * it with a random death line on game over, a random encouragement on play-again and a fixed line
 * on completion. Screen size is read once in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TextDisplay : MonoBehaviour {
	public Font myFont;
	private int myX, myY, myWidth, myHeight;
	private string currentText, newText ;
	private float typingPause = .01f;
	private int screenWidth, screenHeight;
	private List<string> deathPatter, replayPatter;

	void Start () {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		populateDeathPatter();
		populateReplayPatter();
		GameManager.OnGameComplete += HandleOnGameComplete;
		GameManager.OnGameOver += HandleOnGameOver;
		GameManager.OnPlayAgain += HandleOnPlayAgain;
	}

	void Update () {
	}

	public void TypeText(string textToShow) {
		newText = textToShow;
		// Stopping by name before clearing currentText keeps an older reveal from appending
		// letters to the new text.
		StopCoroutine("TypeTextCoroutine");
		currentText = string.Empty;
		StartCoroutine("TypeTextCoroutine");
	}

	IEnumerator TypeTextCoroutine() {
		// Each 0.01 s wait lasts at least one frame, so at 60 frames per second about 60
		// characters appear per second, not 100.
		foreach (char letter in newText.ToCharArray()) {
			currentText += letter;
			yield return new WaitForSeconds(typingPause);
		}
	}

	void OnGUI() {
		// On an 800 × 600 screen this gives x = 48, y = 10, a font size of 60 and a label 704
		// wide.
		myX = Mathf.RoundToInt(screenWidth * 0.06f);
		myY = Mathf.RoundToInt(myX * 0.2f);
		myHeight = Mathf.RoundToInt(screenHeight * 0.1f);
		
		GUI.skin.font = myFont;
		GUI.skin.label.fontSize = myHeight;
		GUI.skin.label.wordWrap = true;
		GUI.Label(new Rect(myX, myY, screenWidth - (myX * 2), screenHeight), currentText);
	}

	public void HandleOnPlayAgain() {
		// With integer arguments, Random.Range excludes the upper bound, so any index from 0 to
		// Count − 1 can be picked.
		string newPatter = replayPatter[Random.Range(0, replayPatter.Count)];
		TypeText(newPatter);	
	}


	public void HandleOnGameComplete() {
		TypeText("YOU DID IT! TAP FOR YOUR PRIZE!");
	}
	
	void HandleOnGameOver () {
		string newPatter = deathPatter[Random.Range (0, deathPatter.Count)];
		TypeText(newPatter);
	}

	private void populateDeathPatter() {
		deathPatter = new List<string>();
		deathPatter.Add("THAT'S A SHAME.");
		deathPatter.Add("OH DEAR.");
		deathPatter.Add("LOL.");
		deathPatter.Add("OOOPS.");
		deathPatter.Add("WHAT A PITY.");
		deathPatter.Add("YOU DIED.");
		deathPatter.Add("YOU WENT AND DIED.");
		deathPatter.Add("SORRY.");
		deathPatter.Add("HAHAHA!");
		deathPatter.Add("YOU'VE GOT TO LAUGH.");
		deathPatter.Add("I DON'T KNOW WHERE TO LOOK.");
		deathPatter.Add("OH MY.");
		deathPatter.Add("PFFFHAHAHA!");
		deathPatter.Add("I SPAT OUT MY TEA.");
		deathPatter.Add("THAT'S QUITE FUNNY.");
		deathPatter.Add("GOODBYE.");
		deathPatter.Add("AND HE'S AWAY.");
		deathPatter.Add("DOWN HE GOES.");
		deathPatter.Add("GERONIMO.");
		deathPatter.Add("OOPS-A-DAISY.");
		deathPatter.Add("DON'T CRY.");
		deathPatter.Add("IT'S JUST A GAME.");
	}

	private void populateReplayPatter() {
		replayPatter = new List<string>();
		replayPatter.Add("CONCENTRATE.");
		replayPatter.Add("AGAIN.");
		replayPatter.Add("YOU CAN DO THIS.");
		replayPatter.Add("DO IT PROPERLY.");
		replayPatter.Add("ANOTHER GO.");
		replayPatter.Add("C'MON.");
		replayPatter.Add("THIS TIME.");
		replayPatter.Add("THIS IS THE ONE.");
		replayPatter.Add("GO FOR IT!");
		replayPatter.Add("BE STRONG!");
		replayPatter.Add("BE BOLD!");
		replayPatter.Add("AND BACK WE GO.");
		replayPatter.Add("FROM THE START.");
		replayPatter.Add("FOCUS!");
		replayPatter.Add("I BELIEVE IN YOU.");
	}
}
