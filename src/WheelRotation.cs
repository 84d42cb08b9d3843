/*
 * Each frame, turns this object about local Z by the negated world Y angle of target.
 */
using System;
using UnityEngine;

[Serializable]
public partial class WheelRotation : MonoBehaviour {
    public Transform target;

    public virtual void Update() {
        this.transform.localRotation = Quaternion.Euler(0f, 0f, -target.rotation.eulerAngles.y);
    }
}
