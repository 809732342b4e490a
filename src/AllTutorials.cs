using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// Holds the panel that the camera activates for the level-1 tutorial.
/// </summary>
[System.Serializable]
public class AllTutorials : UnityEngine.MonoBehaviour
{
    public Transform MainObjective;
}
