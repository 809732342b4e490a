/*
 * Spins its object clockwise about Z at one degree per second, because Update passes
 * Time.deltaTime as the angle each frame.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class rot_inside : UnityEngine.MonoBehaviour
{
    public float angle;
    public float time;
    public float timer;
    public virtual void  Start () {
        angle = transform.rotation.eulerAngles.z;
        time = 2F;
    }

    public virtual void  Update () {
        time = Time.deltaTime;
        transform.Rotate(new Vector3(0F, 0F, -1F), time);
    }
}
