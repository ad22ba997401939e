/*
 * Handles a tap on one choice for level.ruybang. If the release x stays within 0.1 of the press x,
 * it shows ruybangSprite[count] on level.ruybang and re-enables the next button.
 */
using UnityEngine;

public class RuybangLv9 : MonoBehaviour {
	public Level9Manager level;
	public int count;
	public GameObject currentPos;
	void OnMouseDown () {
		// The press position is stored so that OnMouseUp can tell a tap from a drag.
		currentPos.transform.position = transform.position;
	}
	void OnMouseUp () {
		if (Mathf.Abs (transform.position.x - currentPos.transform.position.x) < 0.1f) {
			level.Click ();
			level.sound.KhenDep ();
			level.next.GetComponent<Animator> ().enabled = true;
			level.next.GetComponent<CircleCollider2D> ().enabled = true;
			level.ruybang.GetComponent<SpriteRenderer> ().enabled = true;
			level.ruybang.GetComponent<SpriteRenderer> ().sprite = level.ruybangSprite [count];
		}
	}
}
