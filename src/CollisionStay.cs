/*
 * Repeats a beep during a lasting collision: entry stamps the time, and Update restarts the beep
 * after one second whenever it is silent.
 */
using System;
using UnityEngine;

[Serializable]
public partial class CollisionStay : MonoBehaviour {
    public AudioSource beep;
    public bool CollidCheck;
    public float StartTime;

    public virtual void Update() {
        if (Time.time - StartTime >= 1 && CollidCheck && !beep.isPlaying) beep.Play();
    }

    public virtual void OnCollisionEnter() {
        CollidCheck = true;
        StartTime = Time.time;
    }

    public virtual void OnCollisionExit() => CollidCheck = false;
}
