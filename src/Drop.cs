using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// Player input: the camera switches it off for a transition and back on on arrival.
/// </summary>
[System.Serializable]
public class Drop : UnityEngine.MonoBehaviour
{
}
