/*
 * On Start, moves the attached TextMesh's renderer onto sorting layer ID 1.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class textMeshOrder : UnityEngine.MonoBehaviour
{
    public virtual void  Start () {
        ((TextMesh) GetComponent(typeof(TextMesh)) ).GetComponent<Renderer> ().sortingLayerID = 1;
    }

    public virtual void  Update () {
    }
}
