/*
 * Checked every frame: when a single touch ends, scene 1 loads, and when Escape is held, scene 0
 * loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TouchControls : MonoBehaviour
{
	private void Update()
	{
		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				SceneManager.LoadScene(1);
			}
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			SceneManager.LoadScene(0);
		}
	}
}
