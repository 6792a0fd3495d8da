/*
 * Handles main menu buttons: hovering shows one item's text and records its position in the
 * MainMenuController's main list, while click handlers load scenes, quit, or open the About,
 * Controls and Credits panels together with a shared Return button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuMouseover : MonoBehaviour
{
	public GameObject myText;
	public GameObject About;
	public GameObject Controls;
	public GameObject Credits;
	public GameObject Return;
	public GameObject menu;

	private MainMenuController MC;
	// Use this for initialization
	void Start ()
	{
		Cursor.visible = true;
		// Needs an object named Canvas carrying a MainMenuController, since ShowText reads and
		// writes it.
		MC = GameObject.Find("Canvas").GetComponent<MainMenuController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void ShowText()
	{
		// Hides every main item first so that only this item's text stays visible.
		foreach (var item in MC.main)
		{
			item.SetActive(false);
		}

		myText.SetActive(true);
		MC.MenuLocation = MC.main.IndexOf(myText);
	}

	void HideText()
	{
		myText.SetActive(false);
	}

	public void Play()
	{
		SceneManager.LoadScene("PLAYME");
	}

	public void ShowAbout()
	{
		About.SetActive(true);
		Return.SetActive(true);
	}
	
	public void ShowCredits()
	{
		Credits.SetActive(true);
		Return.SetActive(true);
	}

	public void ShowControls()
	{
		Controls.SetActive(true);
		Return.SetActive(true);
	}

	/// <summary>
	/// Hides all three panels and the Return button together, undoing whichever Show call opened
	/// them.
	/// </summary>
	public void ReturnMenu()
	{
		About.SetActive(false);
		Controls.SetActive(false);
		Credits.SetActive(false);
		Return.SetActive(false);
	}

	public void quitGame()
	{
		Application.Quit();
	}

	void GoToMain()
	{
		SceneManager.LoadScene("Main Menu");
	}
	
	void CloseMenu()
	{
		menu.SetActive(false);
	}

	void Testy()
	{
		Debug.Log("Test");
	}
}
