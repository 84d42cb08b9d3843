/*
 * Plays the crash sound on every collision entry; Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Collisions : MonoBehaviour {
    public AudioSource Crash;

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void OnCollisionEnter() => Crash.Play();
}
