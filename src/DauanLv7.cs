/*
 * Lets the player drag the object; released before touching a "xepdo" collider, it eases back to
 * where the drag began. On that contact it locks at finishPos, plays "rotnuoc" while fading in
 * nuoc, leaves for outPos, reveals level.changehoaqua sprites and slides khay to khaypos. The
 * check flag, set by the trigger, disables dragging and snap-back.
 */
using UnityEngine;
using System.Collections;

public class DauanLv7 : MonoBehaviour {

	public Level7Manager level;
	/// <summary>
	/// Set on the first "xepdo" contact and never reset here.
	/// </summary>
	private bool check=false;
	public GameObject bong;

	public GameObject target;
	public GameObject currentPos;
	public GameObject finishPos;
	public GameObject outPos;
	public GameObject nuoc;
	public GameObject khay;
	public GameObject khaypos;

	void OnMouseDrag(){
		if(!check){
		// The z of 20 is the distance from the camera at which the screen point is placed.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 20.0f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
		transform.position = objPos;
		}
	}

	void OnMouseDown(){
		level.Click ();
		level.sound.Click ();
		// Stores the grab point so OnMouseUp can return the object there.
		currentPos.transform.position = transform.position;
		GetComponent<SpriteRenderer> ().sortingLayerName = "giua";
		target.GetComponent<CircleCollider2D> ().enabled = true;
		GetComponent<Animator> ().enabled = false;
		bong.SetActive (false);
	}
	
	IEnumerator OnMouseUp(){
		if(!check){
			level.sound.MoveBack();
			// Both colliders stay off during the 0.3 s return so it cannot trigger mid-flight.
			GetComponent<CircleCollider2D> ().enabled = false;
			target.GetComponent<CircleCollider2D> ().enabled =false;
			iTween.MoveTo(gameObject,currentPos.transform.position,0.3f);
			yield return new WaitForSeconds(0.3f);
			GetComponent<CircleCollider2D> ().enabled = true;
			GetComponent<Animator> ().enabled = true;
			bong.SetActive(true);
			GetComponent<SpriteRenderer> ().sortingLayerName = "duoi";
		}
	}

	IEnumerator OnTriggerEnter2D(Collider2D other){
		if (other.tag == "xepdo")
		{
			check =true;
			GetComponent<CircleCollider2D>().enabled = false;
			target.GetComponent<CircleCollider2D>().enabled = false;
			
			iTween.MoveTo(gameObject,iTween.Hash("position",finishPos.transform.position, "time",0.5f, "easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			GetComponent<Animator>().enabled =true;
			GetComponent<Animator>().SetTrigger ("rotnuoc");
			StartCoroutine(DoNuoc());
			yield return new WaitForSeconds(2f);

			GetComponent<Animator>().enabled =false;
			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(gameObject,iTween.Hash("position",outPos.transform.position, "time",0.5f, "easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(1f);
			// Sprites appear 0.2 s apart; five entries take 1 s before khay moves.
			for (int i=0;i<level.changehoaqua.Length;i++)	{
				level.changehoaqua[i].GetComponent<SpriteRenderer>().enabled=true;
				yield return new WaitForSeconds(0.2f);
			}
			iTween.MoveTo(khay,iTween.Hash("position",khaypos.transform.position, "time",0.5f, "easetype",iTween.EaseType.linear));

		}
	}

	IEnumerator DoNuoc(){
		// Alpha rises about 0.5 per second; at 60 fps each step adds about 0.0083.
		nuoc.GetComponent<SpriteRenderer> ().color += new Color (0, 0, 0, Time.deltaTime / 2f);
		yield return new WaitForSeconds(Time.deltaTime);
		StartCoroutine (DoNuoc());
	}

}
