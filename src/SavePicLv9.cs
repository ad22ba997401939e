/*
 * Starts Level9Manager.SavePic whenever the pointer drags on this collider.
 */
using UnityEngine;

public class SavePicLv9 : MonoBehaviour {
	public Level9Manager level;
	void OnMouseDrag () {
		StartCoroutine (level.SavePic());
	}
}
