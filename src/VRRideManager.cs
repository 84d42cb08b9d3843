/*
 * Switches between a menu view and a ride view. Each Ride_ method rewinds its ride's animation and
 * calls startRide, which closes ads, hides the menu, and moves the VR camera onto the ride's seat
 * transform and parents it there. While the VR camera is active, a tap or Escape calls startMenu,
 * which shows ads and restores the menu camera and buttons.
 */
using UnityEngine;

public class VRRideManager : MonoBehaviour {

	public GameObject VRCamera;
	public GameObject MenuCamera;
	public GameObject Buttons;

	public Transform funWheel_t;
	public Transform gravitySpin_t;
	public Transform rollerCoaster_t;
	public Transform tiltNWhirl_t;
	public Transform cliffGlider_t;
	public Transform teacupSpin_t;
	public Transform trippleAxis_t;
	public Transform slingShot_t;
	public Transform tumblerCoaster_t;
	public Transform airplaneSpin_t;
	public Transform bumperCars_t;
	public Transform theOctopus_t;

	public Animation funWheel_a;
	public Animation gravitySpin_a;
	public Animation rollerCoaster_a;
	public Animation tiltNWhirl_a;
	public Animation cliffGlider_a;
	public Animation teacupSpin_a;
	public Animation trippleAxis_a;
	public Animation slingShot_a;
	public Animation tumblerCoaster_a;
	public Animation airplaneSpin_a;
	public Animation bumperCars_a;
	public Animation theOctopus_a;

	/// <summary>
	/// Earliest Time.time at which an ended touch may return to the menu, so the tap that starts a
	/// ride cannot end it at once.
	/// </summary>
	private float timer=0;

	void Update () {
		if (VRCamera.activeSelf)
		{
			if (Input.touchCount > 0)
			{
				// Example: a ride starting at t=10 sets timer to 11, so a touch ending at 10.4 is
				// ignored, while one ending at 11.2 opens the menu.
				if (Input.GetTouch(0).phase == TouchPhase.Ended && timer < Time.time)
				{
					startMenu();
					timer = Time.time + 1.0f;
				}
			}

			// Escape skips the timer check, so holding it calls startMenu on every frame.
			if (Input.GetKey(KeyCode.Escape))
			{
				startMenu();
			}
		}

	}

	public void startRide (Transform newpos)
	{

		timer = Time.time + 1.0f;

		FindObjectOfType<Ads> ().SendMessage ("close_all_ads");


		Buttons.SetActive(false);
		MenuCamera.SetActive(false);

		VRCamera.transform.position = newpos.position;
		VRCamera.transform.rotation = newpos.rotation;
		VRCamera.transform.forward = newpos.forward;

		// Parenting happens after the world pose is copied, so the camera starts at the seat and
		// follows it as the ride animates.
		VRCamera.transform.parent = newpos.transform;

		VRCamera.SetActive(true);
	}

	public void startMenu ()
	{
		FindObjectOfType<Ads> ().SendMessage ("show_ads");
		VRCamera.SetActive(false);
		MenuCamera.SetActive(true);
		Buttons.SetActive(true);
	}

	public void Ride_FunWheel ()
	{
		funWheel_a.Rewind ();
		startRide(funWheel_t);
	}

	public void Ride_GravitySpin ()
	{
		gravitySpin_a.Rewind ();
		startRide(gravitySpin_t);
	}

	public void Ride_RollerCoaster ()
	{
		rollerCoaster_a.Rewind ();
		startRide(rollerCoaster_t);
	}

	public void Ride_TiltNWhirl ()
	{
		tiltNWhirl_a.Rewind ();
		startRide(tiltNWhirl_t);
	}

	public void Ride_CliffGLider ()
	{
		cliffGlider_a.Rewind ();
		startRide(cliffGlider_t);
	}

	public void Ride_TeacupSpin ()
	{
		teacupSpin_a.Rewind ();
		startRide(teacupSpin_t);
	}

	public void Ride_TrippleAxis ()
	{
		trippleAxis_a.Rewind ();
		startRide(trippleAxis_t);
	}

	public void Ride_SlingShot ()
	{
		slingShot_a.Rewind ();
		// Unlike the other rides, the slingshot's animation is also played here, not only rewound.
		slingShot_a.Play ();
		startRide(slingShot_t);
	}

	public void Ride_TumbleCoaster ()
	{
		tumblerCoaster_a.Rewind ();
		startRide(tumblerCoaster_t);
	}

	public void Ride_AirplaneSpin ()
	{
		airplaneSpin_a.Rewind ();
		startRide(airplaneSpin_t);
	}

	public void Ride_BumperCars ()
	{
		// No animation is rewound for the bumper cars.
		startRide(bumperCars_t);
	}

	public void Ride_TheOctopus ()
	{
		theOctopus_a.Rewind ();
		startRide(theOctopus_t);
	}
}
