/*
 * Handles a tap on one choice for level.hop. If the press and release happen at nearly the same x,
 * it shows hopSprite[count] on level.hop and re-enables the next button.
 */
using UnityEngine;

public class HopLv9 : MonoBehaviour {
	public Level9Manager level;
	public int count;
	public GameObject currentPos;

	void OnMouseDown () {
		// Records where this object is at press time, so the release can be compared with it.
		currentPos.transform.position = transform.position;
	}

	void OnMouseUp () {
		// The release counts only when x has moved less than 0.1. For example, a press at 1.00 and
		// a release at 1.05 passes, but a release at 1.20 does nothing.
		if (Mathf.Abs (transform.position.x - currentPos.transform.position.x) < 0.1f) {
			level.sound.KhenDep ();
			level.Click ();
			level.next.GetComponent<Animator>().enabled = true;
			level.next.GetComponent<CircleCollider2D> ().enabled = true;
			level.hop.GetComponent<SpriteRenderer> ().enabled = true;
			level.hop.GetComponent<SpriteRenderer> ().sprite = level.hopSprite [count];
		}
	}
}
