using UnityEngine;
using System;
using Object = UnityEngine.Object;
/// <summary>
/// Player input. The camera switches it off for a transition and reads nc, the level being played
/// (0 in the main menu).
/// </summary>
[System.Serializable]
public class ClickOptions : UnityEngine.MonoBehaviour
{
    public int nc;
}
