// The start: plays the host, building scenes 0, 1 and 2 and turning typed lines into frames and input.
using System;
using System.Globalization;
using UnityEngine;

public static class Park
{
	/// <summary>
	/// Each name selects two public fields on VRRideManager by suffix: "funWheel" sets funWheel_t
	/// to the mount's Transform and funWheel_a to its Animation. A name with no such field makes
	/// GetField return null, so SetValue throws.
	/// </summary>
	static readonly string[] rides = { "funWheel", "gravitySpin", "rollerCoaster", "tiltNWhirl", "cliffGlider", "teacupSpin", "trippleAxis", "slingShot", "tumblerCoaster", "airplaneSpin", "bumperCars", "theOctopus" };
	/// <summary>
	/// These are assigned only in Build and are read by Main and Status for the scene that is
	/// currently loaded.
	/// </summary>
	static VRRideManager manager;
	static VelocityPositionBumperCars carSound;
	static Transform wheel;
	static NavMeshAgent rival;

	/// <summary>
	/// Each sound gets its own GameObject, so the printed "plays" and "stops" lines carry the
	/// sound's name, such as "train plays".
	/// </summary>
	static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

	/// <summary>
	/// Engine.Load calls this after it clears the object list. Scene numbers other than 0, 1 and 2
	/// build nothing.
	/// </summary>
	static void Build(int scene)
	{
		if (scene == 0)
		{
			new GameObject("loader").AddComponent<LoadScene>();
		}
		if (scene == 1)
		{
			new GameObject("ads").AddComponent<Ads>();
			GameObject buttons = new GameObject("Buttons");
			buttons.AddComponent<Menu>();
			manager = new GameObject("rides").AddComponent<VRRideManager>();
			manager.Buttons = buttons;
			manager.MenuCamera = new GameObject("MenuCamera");
			manager.VRCamera = new GameObject("VRCamera");
			// Status reports "riding" only while VRCamera is active, so the scene starts in the
			// menu state.
			manager.VRCamera.SetActive(false);
			foreach (string ride in rides)
			{
				GameObject mount = new GameObject(ride);
				typeof(VRRideManager).GetField(ride + "_t").SetValue(manager, mount.transform);
				typeof(VRRideManager).GetField(ride + "_a").SetValue(manager, mount.AddComponent<Animation>());
			}
		}
		if (scene == 2)
		{
			new GameObject("controls").AddComponent<TouchControls>();
			GameObject car = new GameObject("car");
			car.AddComponent<CollisionStay>().beep = Sound("beep");
			car.AddComponent<Collisions>().Crash = Sound("crash");
			carSound = car.AddComponent<VelocityPositionBumperCars>();
			carSound.car = car;
			carSound.audioFile = Sound("engine");
			carSound.Train = Sound("train");
			carSound.Cheers = Sound("cheers");
			// The train starts during the build, so "train plays" follows "scene 2" before the
			// first frame runs.
			carSound.Train.Play();
			wheel = new GameObject("wheel").transform;
			wheel.gameObject.AddComponent<WheelRotation>().target = car.transform;
			rival = new GameObject("rival").AddComponent<NavMeshAgent>();
			rival.gameObject.AddComponent<SampleNavMesh>().Target = car.transform;
		}
	}

	static void Main()
	{
		// With the invariant culture, float.TryParse reads "0.96" and ToString("0.00") writes a
		// dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.buildScene = Build;
		Engine.Load(0);
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			// Every word is parsed, including the command. Any word that is not a number becomes
			// 0, so numbers lines up with words by index.
			float[] numbers = Array.ConvertAll(words, word => float.TryParse(word, out float number) ? number : 0);
			// This is captured before the command runs, so a command that changes the scene is
			// still judged against the old one.
			bool driving = Engine.scene == 2, frame = true;
			switch (words[0])
			{
				case "wait" when words.Length == 2:
					// Seconds become 0.02-second frames: "wait 1" runs 50 frames and "wait 0.96"
					// runs 48. A negative wait runs none.
					for (int i = (int)Math.Round(numbers[1] * 50); i > 0; i--)
					{
						Engine.Frame(0.02f);
					}
					frame = false;
					break;
				case "tap":
					// Engine.Frame empties the input arrays after the Update calls, so a tap or
					// esc lasts exactly the one frame below.
					Input.touches = new[] { new Touch(TouchPhase.Ended) };
					break;
				case "esc":
					Input.keys = new[] { KeyCode.Escape };
					break;
				case "click" when Engine.scene == 1 && manager.Buttons.activeSelf && words.Length == 2:
					// The word is used as a method name. It reaches every component on Buttons and
					// on the manager's object, and only components that declare a method with that
					// name react.
					manager.Buttons.SendMessage(words[1]);
					manager.SendMessage(words[1]);
					break;
				case "drive" when driving && words.Length == 4:
					carSound.car.transform.position = new Vector3(numbers[1], 0, numbers[2]);
					carSound.car.transform.rotation = Quaternion.Euler(0, numbers[3], 0);
					break;
				case "hit" when driving:
					carSound.car.SendMessage("OnCollisionEnter");
					break;
				case "part" when driving:
					carSound.car.SendMessage("OnCollisionExit");
					break;
				// Unknown words, and commands whose guard fails, run no frame, but a status line
				// is still printed with the unchanged time.
				default:
					frame = false;
					break;
			}
			if (frame)
			{
				Engine.Frame(0.02f);
			}
			Console.WriteLine(Time.time.ToString("0.00") + Status());
		}
	}

	static string Status()
	{
		switch (Engine.scene)
		{
			case 1:
				// The ride's name is taken from the name of VRCamera's parent transform.
				return manager.VRCamera.activeSelf ? " riding " + manager.VRCamera.transform.parent.name : " menu";
			case 2:
				Vector3 destination = rival.destination;
				return $" speed {carSound.speed} volume {carSound.audioFile.volume} pitch {carSound.Train.pitch} wheel {wheel.localRotation.eulerAngles.z} rival {destination.x} {destination.y} {destination.z}";
		}
		// Scene 0 has no status, so its line is just the time, such as "1.04".
		return "";
	}
}
