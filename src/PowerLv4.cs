/*
 * On click it hides the guide hand and swaps its own sprite and collider for target's sprite. It
 * then grows nhietdo[0] to full scale over 3 seconds, shows nhietdo[1] after 1 second, and after 3
 * seconds starts Level4Manager.FirstStep.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PowerLv4 : MonoBehaviour {
	public Level4Manager level;
	public GameObject target;
	public GameObject[] nhietdo;
	public int count;

	private IEnumerator OnMouseDown()
	{
		level.checkHuongDan = true;
		level.Click();
		level.sound.Click();
		level.tayhuongdan.SetActive(false);
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<CircleCollider2D>().enabled = false;
		target.GetComponent<SpriteRenderer>().enabled = true;
	 	 iTween.ScaleTo(nhietdo[0], iTween.Hash("scale", new Vector3(1,1,1), "time", 3, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(1f);
		nhietdo[1].SetActive(true);
		yield return new WaitForSeconds(2f);
		StartCoroutine(level.FirstStep());
	}
}
