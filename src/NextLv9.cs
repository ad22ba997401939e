/*
 * On a tap it hides and disables this button. It then moves hop[0] and dia[0] linearly, over one
 * second, to the positions of hop[1] and dia[1], and afterwards activates chupanh[0].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NextLv9 : MonoBehaviour {
	public Level9Manager level;
	public GameObject[] hop;
	public GameObject[] dia;
	public GameObject[] chupanh;

	IEnumerator OnMouseDown () {
		level.Click ();
		// The collider is switched off first, so repeated taps cannot restart the moves.
		GetComponent<CircleCollider2D>().enabled = false;
		GetComponent<SpriteRenderer> ().enabled = false; 
		iTween.MoveTo (hop [0],iTween.Hash("position", hop[1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (dia [0],iTween.Hash("position", dia[1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1F);
		chupanh [0].SetActive(true);
	}
}
