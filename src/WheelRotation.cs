using System;
using UnityEngine;

[Serializable]
public partial class WheelRotation : MonoBehaviour {
    public Transform target;

    public WheelRotation() {
    }

    public virtual void Update() {
        Vector3 a = target.rotation.eulerAngles;
        // Wheel turns about its local z, opposite to the target's yaw.
        Quaternion b = Quaternion.Euler(0f, 0f, a.y * -1);
        this.transform.localRotation = b;
    }

    public virtual void Main() {
    }
}
