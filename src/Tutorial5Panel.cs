/*
 * Exposes the T5 transform that CameraController activates; Start and Update do nothing.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class Tutorial5Panel : UnityEngine.MonoBehaviour
{
    public Transform T5;
    public virtual void  Start () {
    }

    public virtual void  Update () {
    }
}
