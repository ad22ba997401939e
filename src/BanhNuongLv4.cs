/*
 * Lets the player drag this object with the mouse until it touches a collider tagged xepdo, which
 * snaps it to the next khayPos slot of the Level4Manager found at Start. Releasing it anywhere
 * else slides it back to its parent's position over 0.3 seconds and shrinks the parent to half
 * scale. The fourth successful drop shows effectDone and, two seconds later, starts the finish
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BanhNuongLv4 : MonoBehaviour {
	private bool check;
	private Level4Manager level;

	private void Start()
	{
		level = FindObjectOfType<Level4Manager>();
	}

	void OnMouseDrag(){
		if (!check) {
			 // A depth of 20 puts the dragged point 20 units in front of the main camera when
			 // converting to world space.
			 Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y,20f);
			 Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
			 gameObject.transform.position = pos;
		}
	}

	private void OnMouseDown()
	{
		level.Click();
		level.sound.Click();
		level.checkHuongDan = true;
		GetComponent<SpriteRenderer>().sortingLayerName = "giua";
		transform.parent.localScale = new Vector3(1,1,1);
	}

	private IEnumerator OnMouseUp()
	{
		if(check == false){
			level.sound.MoveBack();
			 iTween.MoveTo(this.gameObject, this.transform.parent.position, 0.3f);
			this.transform.parent.localScale = new Vector3(0.5f,0.5f,0.5f);
			yield return new WaitForSeconds(0.3f);
			GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "xepdo")
		{
			level.sound.KhenLamDung();
			check = true;
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
			transform.position = level.khayPos[level.countKhay].transform.position;
			transform.localScale = level.khayPos[level.countKhay].transform.localScale;
			// countKhay is shared with PowerOffLv4, which resets it to 0, so it counts drops since
			// that reset.
			level.countKhay ++;
			if(level.countKhay == 4)
			{
				level.effectDone.SetActive(true);
				Invoke("Finish",2f);
			}
		}
	}

	private void Finish()
	{
		level.background.SetActive(true);
		StartCoroutine(level.finishLevel.FinishDone());
	}
}
