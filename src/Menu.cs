/*
 * Escape quits the application, and LoadRide1 sends the Ads object a close_all_ads message before
 * loading scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
	private void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	public void LoadRide1()
	{
		FindObjectOfType<Ads> ().SendMessage ("close_all_ads");
		SceneManager.LoadScene(2);
	}
}
