public class HopLv9 : UnityEngine.MonoBehaviour {
	public Level9Manager level;
	public int count;
	public UnityEngine.GameObject currentPos;

	/// <summary>
	/// Remembers where this option was at press time so release can tell a tap from a drag.
	/// </summary>
	void OnMouseDown () {
		currentPos.transform.position = transform.position;
	}

	void OnMouseUp () {
		// Picks the box only if this option moved under 0.1 units in x since the press.
		if (UnityEngine.Mathf.Abs (transform.position.x - currentPos.transform.position.x) < 0.1f) {
			level.sound.KhenDep ();
			level.Click ();
			level.next.GetComponent<UnityEngine.Animator>().enabled = true;
			level.next.GetComponent<UnityEngine.CircleCollider2D> ().enabled = true;
			level.hop.GetComponent<UnityEngine.SpriteRenderer> ().enabled = true;
			// count must be a valid index into hopSprite.
			level.hop.GetComponent<UnityEngine.SpriteRenderer> ().sprite = level.hopSprite [count];
		}
	}
}
