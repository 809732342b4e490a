using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// The level-5 tutorial; the camera enables it on the first arrival at level 5.
/// </summary>
[System.Serializable]
public class Tutorial4 : UnityEngine.MonoBehaviour
{
}
