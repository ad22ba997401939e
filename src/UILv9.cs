/*
 * On a tap, hides every uiChange entry, shows uiChange[count] and slides panelTrangTri[count] to
 * the position of panel[3].
 */
using UnityEngine;

public class UILv9 : MonoBehaviour {
	public int count;
	public Level9Manager level;
	public GameObject currentPos;
	void OnMouseDown () {
		currentPos.transform.position = transform.position;
	}
	void OnMouseUp () {
		// Taps only: the x shift must stay under 0.1.
		if (Mathf.Abs( transform.position.x - currentPos.transform.position.x )  < 0.1) {
			for (int i = 0; i < level.uiChange.Length; i++) {
				level.uiChange [i].SetActive (false);
			}
			iTween.MoveTo(level.panelTrangTri[count],level.panel[3].transform.position,0.3f);
			level.uiChange [count].SetActive (true);
			level.sound.Click ();
			level.Click ();
		}
	}
}
