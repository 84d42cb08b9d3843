// A plain stand-in for the Unity engine: what the scripts call, a frame loop and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Ended }

	public record struct Touch(TouchPhase phase);

	public record struct Vector3(float x, float y, float z)
	{
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	/// <summary>
	/// This stub stores the given angles as they are, so Euler(0, -30, 0) reports eulerAngles.y as
	/// -30. Unity stores a rotation as x, y, z, w and reports angles between 0 and 360, which would
	/// be 330.
	/// </summary>
	public record struct Quaternion(Vector3 eulerAngles)
	{
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
	}

	public record WaitForSeconds(float seconds);

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Input
	{
		public static Touch[] touches = { };
		public static KeyCode[] keys = { };
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public static class Application
	{
		public static bool quitting;
		public static void Quit()
		{
			quitting = true;
			Console.WriteLine("quit");
		}
	}

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		/// <summary>
		/// A name that no component defines is silently ignored here. Unity's SendMessage logs an
		/// error by default when no receiver is found.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		internal bool started;
		public string name => gameObject.name;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class MonoBehaviour : Component
	{
		public static T FindObjectOfType<T>() => Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class Transform : Component
	{
		public Vector3 position, forward;
		public Quaternion rotation, localRotation;
		public Transform parent;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public float volume = 1, pitch = 1;
		public void Play() => Say(isPlaying = true);
		public void Stop() => Say(isPlaying = false);
		void Say(bool playing) => Console.WriteLine(name + (playing ? " plays" : " stops"));
	}

	public class Animation : Component
	{
		public void Play() => Console.WriteLine(name + " plays");
		public void Rewind() => Console.WriteLine(name + " rewinds");
	}

	public class NavMeshAgent : Component
	{
		public Vector3 destination;
		public void SetDestination(Vector3 target) => destination = target;
	}

	// The engine's part: runs frames and loads the scenes that the host builds.
	public static class Engine
	{
		public static Action<int> buildScene;
		public static int scene, nextScene = -1;
		internal static List<GameObject> objects = new List<GameObject>();
		static double clock;

		public static void Frame(float step)
		{
			Time.deltaTime = step;
			Time.time = (float)(clock += step);
			foreach (Component component in objects.SelectMany(o => o.components).ToArray())
			{
				if (component.gameObject.activeSelf)
				{
					if (!component.started)
					{
						component.started = true;
						Call(component, "Start");
					}
					Call(component, "Update");
				}
			}
			Input.touches = new Touch[0];
			Input.keys = new KeyCode[0];
			if (nextScene >= 0)
			{
				Load(nextScene);
			}
		}

		public static void Load(int index)
		{
			objects.Clear();
			nextScene = -1;
			scene = index;
			Console.WriteLine("scene " + index);
			buildScene(index);
		}

		internal static void Call(Component component, string methodName)
		{
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.nextScene = sceneBuildIndex;
		/// <summary>
		/// This returns nothing here, unlike Unity, which returns an AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(int sceneBuildIndex) => Engine.nextScene = sceneBuildIndex;
	}
}
