/*
 * Turns a car's movement into ride audio: each sample measures distance moved since the last
 * sample, scales it to a speed, and drives one source's volume and the Train's pitch. Fixed times
 * since startup stop the Train once and start Cheers.
 */
using System;
using UnityEngine;

[Serializable]
public partial class VelocityPositionBumperCars : MonoBehaviour {
    public GameObject car;
    public AudioSource audioFile;
    public AudioSource Train;
    public AudioSource Cheers;
    public Vector3 FirstPosition;
    public float speed;
    public float delayTime;
    public bool CheersStop;

    public virtual void Update() {
        // Speed and volume update at most every 0.2 seconds; Train pitch reuses the last speed
        // between updates.
        if (Time.time > delayTime) {
            delayTime = Time.time + 0.2f;
            // Divides by the last frame's deltaTime, not the 0.2 s interval: moving 10 units at
            // deltaTime 0.02 gives 10/500/0.02 = 1.
            speed = (this.car.transform.position - FirstPosition).magnitude / 500 / Time.deltaTime;
            // Must follow the speed step so the next sample measures from this position.
            this.CalculateLastPos();
            // Speed 15 gives volume 0.5.
            this.audioFile.volume = speed / 30;
        }

        Train.pitch = speed;
        if (Time.time >= 79 && Train.isPlaying && !CheersStop) {
            CheersStop = true;
            Train.Stop();
        }

        // From 77 s on, Cheers restarts whenever it finishes.
        if (Time.time >= 77 && !Cheers.isPlaying) Cheers.Play();
    }

    public virtual WaitForSeconds CalculateLastPos() {
        FirstPosition = this.car.transform.position;
        return new WaitForSeconds(0.2f);
    }
}
