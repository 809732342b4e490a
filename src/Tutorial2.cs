using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// The level-2 tutorial; the camera enables it on arriving at level 2.
/// </summary>
[System.Serializable]
public class Tutorial2 : UnityEngine.MonoBehaviour
{
}
