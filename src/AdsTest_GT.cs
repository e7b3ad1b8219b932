/*
 * Test menu buttons: two of them switch between the main-menu and selection panels, showing one
 * and hiding the other, and the third loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdsTest_GT : MonoBehaviour {
	public GameObject MainMenuPannel;
	public GameObject selectionPannel;
	void Start () {
		
	}
	public void BtnMainMenu(){
		MainMenuPannel.SetActive(true);
		selectionPannel.SetActive(false);
	}
	public void BtnSelection(){
		MainMenuPannel.SetActive(false);
		selectionPannel.SetActive(true);
	}
	public void BtnGamePlay(){
		SceneManager.LoadScene("GamePlay");
	}
	void Update () {
		
	}
}
