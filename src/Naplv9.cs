/*
 * Handles a tap on one choice for level.nap. If the release x is within 0.1 of the press x, it
 * plays praise, shows napSprite[count] on level.nap and re-enables the next button.
 */
using UnityEngine;

public class Naplv9 : MonoBehaviour {
	public Level9Manager level;
	public int count;
	public GameObject currentPos;
	void OnMouseDown () {
		// Keeps the press position in currentPos so OnMouseUp can compare against it.
		currentPos.transform.position = transform.position;
	}
	void OnMouseUp () {
		if (Mathf.Abs (transform.position.x - currentPos.transform.position.x) < 0.1f) {
			level.Click ();
			level.sound.KhenDep ();
			level.next.GetComponent<Animator> ().enabled = true;
			level.next.GetComponent<CircleCollider2D> ().enabled = true;
			level.nap.GetComponent<SpriteRenderer> ().enabled = true;
			level.nap.GetComponent<SpriteRenderer> ().sprite = level.napSprite [count];
		}
	}
}
