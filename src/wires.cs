/*
 * Shows scene wire objects according to the saved LevelCounter value; nothing happens until
 * UnlockWires is called, since Start is empty.
 */
using UnityEngine;

[System.Serializable]
public class wires : MonoBehaviour
{
	public Transform Wire25;
	public Transform Wire13;
	public Transform Wire35A;
	public Transform Wire35B;
	public Transform Wire48A;
	public Transform Wire48B;
	public Transform Wire31A;
	public Transform Wire31B;
	public Transform Wire46A;
	public Transform Wire46B;
	public Transform Wire19A;
	public Transform Wire19B;

	public void Start ()
	{
	
	}
	
	/// <summary>
	/// Each check only activates objects and never hides them, so their order doesn't matter; e.g.
	/// a counter of 36 shows Wire13, Wire25, both Wire19, Wire31 and Wire35 objects.
	/// </summary>
	public void UnlockWires ()
	{
		// A missing key reads as 0, so no wire is shown.
		int c = PlayerPrefs.GetInt("LevelCounter");
		if (c >= 13) Wire13.gameObject.SetActive(true);
		if (c >= 25) Wire25.gameObject.SetActive(true);
		if (c>=35)
		{
			Wire35A.gameObject.SetActive(true);
			Wire35B.gameObject.SetActive(true);
		}
		if (c>=48)
		{
			Wire48A.gameObject.SetActive(true);
			Wire48B.gameObject.SetActive(true);
		}
		if (c>=31)
		{
			Wire31A.gameObject.SetActive(true);
			Wire31B.gameObject.SetActive(true);
		}
		if (c>=46)
		{
			Wire46A.gameObject.SetActive(true);
			Wire46B.gameObject.SetActive(true);
		}
		// The Wire19 pair appears from a counter of 20.
		if (c>=20)
		{
			Wire19A.gameObject.SetActive(true);
			Wire19B.gameObject.SetActive(true);
		}
	}
}
