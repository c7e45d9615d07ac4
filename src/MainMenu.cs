/*
 * Drives the main menu: one-time setup of starting coins and the tutorial, the switch to the
 * GamePlay scene, external links, a quit confirmation panel, and page-by-page tutorial navigation
 * in which tut holds the index of the page shown.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
	public GameObject quit_panel;
	public Text coins_txt;

	public GameObject[] tutorial;
	public int tut;

	void Start ()
	{
    
		// Gives 500 starting coins once; the flag keeps later launches from resetting the balance.
		if(PlayerPrefs.GetInt("firsttimecoins")==0){
			PlayerPrefs.SetInt("coins",500);
			PlayerPrefs.SetInt("firsttimecoins",1);
		}
		coins_txt.text = PlayerPrefs.GetInt("coins").ToString();

		if(PlayerPrefs.GetInt("tut") !=1)
		{
			tutorial[0].SetActive(true);
			PlayerPrefs.SetInt("tut",1);
		}

	}

	void Update () {
	
	}
	public void Play()
	{

		SceneManager.LoadScene("GamePlay");
	}

	public void Share()
	{
    SocialNetworks.ShareURL( "hey! lets play this game", "https://play.google.com/store/apps/details?id=com.example.harvestapp");
	}
	public void MoreGames()
	{
		//link
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUs()
	{
		//link
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.harvestapp");
	}


	public void Quit()
	{
		ads_code.instance.show_abmob_init();

		quit_panel.SetActive(true);
	}
	public void QuitYes()
	{
		Application.Quit();
	}
	public void QuitNo()
	{
		quit_panel.SetActive(false);
	}

	//TUTORIAL
	public void TutorialNext()
	{
		
		// Pages are indices 0 to 6; stepping past page 6 sets tut to 7, which hides the last page
		// and shows none.
		tut++;
		if(tut !=0)
		{
			tutorial[tut-1].SetActive(false);
		}
		if(tut !=7)
		{
			tutorial[tut].SetActive(true);
		}
	}

	public void TutorialPrevious()
	{
		tut--;
 
			tutorial[tut+1].SetActive(false);

			tutorial[tut].SetActive(true);
		
	}

	public void WatchTutorial()
	{
		// Resets to page 0 so that TutorialNext and TutorialPrevious count from the first page.
		tut = 0;
		tutorial [0].SetActive (true);
	}
}
