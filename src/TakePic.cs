/*
 * Starts Level9Manager.TakePic as a coroutine when this is pressed.
 */
using UnityEngine;

public class TakePic : MonoBehaviour {
	public Level9Manager level;

	void OnMouseDown () {
		 StartCoroutine (level.TakePic ());
	}
}
