/*
 * On click it sets countStep to 1, resets the nhietdo[6] animator, and hides chaobanh[5], the
 * guide hand and itself while showing target. Once khay[0] has taken 1 second to tween to khay[1],
 * it enables khay[0]'s collider and resets countKhay. It also lets Update show the guide and
 * re-enables every listBanhNuong collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerOffLv4 : MonoBehaviour {
	public Level4Manager level;
	public GameObject target;
	public GameObject huongdan;

	private IEnumerator OnMouseDown()
	{
		huongdan.SetActive(false);
		level.countStep = 1;
		level.nhietdo[6].GetComponent<Animator>().SetTrigger("default");
		level.Click();
		level.sound.Click();
		level.chaobanh[5].SetActive(false);
		level.tayhuongdan.SetActive(false);
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<CircleCollider2D>().enabled = false;
		target.GetComponent<SpriteRenderer>().enabled = true;
		iTween.MoveTo(level.khay[0], iTween.Hash("position", level.khay[1].transform.position, "time", 1, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(1f);
		level.khay[0].GetComponent<BoxCollider2D>().enabled = true;
		level.countKhay = 0;
		level.checkHuongDan = false;
		for(var i = 0; i < level.listBanhNuong.Count; i ++){
			level.listBanhNuong[i].GetComponent<CircleCollider2D>().enabled = true;
		}

	}
}
