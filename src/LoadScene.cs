/*
 * Requests scene 1 asynchronously one frame after Start, then pushes the deadline 999 seconds
 * ahead to stop repeat requests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
	private float next_scene_time;
	private void Start()
	{
		next_scene_time = Time.time;
	}
	private void Update()
	{
		if (next_scene_time < Time.time)
		{
			SceneManager.LoadSceneAsync(1);
			next_scene_time = Time.time + 999.0f;
		}
	}
}
