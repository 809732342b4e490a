using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// The level-3 tutorial; the camera enables it on the first arrival at level 3.
/// </summary>
[System.Serializable]
public class Tutorial3 : UnityEngine.MonoBehaviour
{
}
