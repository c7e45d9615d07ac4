using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {


	/// <summary>
	/// Loads the menu at once. The splash lasts only as long as this scene takes to load.
	/// </summary>
	void Start () {
      SceneManager.LoadScene("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
