/*
 * Types a fixed message into a UI Text one character every 0.2 seconds from Awake, then reloads
 * the current scene two seconds after the last character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class GameOvertTextType : MonoBehaviour {

	public Text txt;
	public string story;

	void Awake() {
		txt.text = "你死了";
		story = txt.text;
		txt.text = "";
		StartCoroutine("PlayText");
	}

	IEnumerator PlayText () {
		
		foreach(char c in story)
			{
				txt.text += c;
				yield return new WaitForSeconds(0.2f);
			}

		Invoke("LoadLevel",2f);

		
	}

	void LoadLevel()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
}
