/*
 * Walks the player through guide sentences in a panel, typing each one character per 0.01 seconds.
 * Continue moves turn to the next sentence. After the last one it restores the main controls,
 * makes the Player-tagged object's Rigidbody non-kinematic, clears isguide and sets turn back to
 * 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class GuidController : MonoBehaviour {

	public string[] sentenceList;

	public Text sentence;
	public int turn;
	public GameObject guidPannel;
	public GameObject mainControl;
	public GameObject player;
	public GameObject btnContinue;
	public GameObject btnSkip;

	private bool isSkip;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
	}

	public void ShowText () {
		guidPannel.SetActive(true);
		mainControl.SetActive(false);
		StartCoroutine(PlayText(sentenceList[turn]));
	}

	public void  ContinueButton()
	{
		btnContinue.SetActive(false);

		turn++;
		print(turn);
		// With three sentences, turns 1 and 2 are shown; the press that makes turn 3 closes the
		// guide.
		if(turn<=sentenceList.Length-1)
		{
			StopCoroutine("PlayText");
			sentence.text = string.Empty;
			StartCoroutine(PlayText(sentenceList[turn]));
			btnSkip.SetActive(true);
		}else{
			mainControl.SetActive(true);
			guidPannel.SetActive(false);
			player.GetComponent<Rigidbody>().isKinematic = false;
			GlobalConstant.isguide = false;
			turn = 0;

		}
	}

	public void  skipBtn()
	{
		isSkip = true;
		
	}

	public void  ExitButton()
	{
		guidPannel.SetActive(false);
		mainControl.SetActive(true);
	}

	IEnumerator PlayText (string story) {
		sentence.text = string.Empty;
		
		foreach(char c in story)
		{
			if(!isSkip)
			{
				sentence.text += c;
				yield return new WaitForSeconds(0.01f);
			}else
			{
				isSkip = false;
				sentence.text = sentenceList[turn];
				btnSkip.SetActive(false);
				btnContinue.SetActive(true);
				break;

			}
		}
		// Runs after a fully typed or a skipped sentence alike.
		btnSkip.SetActive(false);
		btnContinue.SetActive(true);
	}
}
