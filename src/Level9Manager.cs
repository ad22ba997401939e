/*
 * Runs level 9. At start it shows the banner, syncs the sound buttons, records the level in
 * PlayerPrefs, places four saved prefabs on plates and slides two panels in. Choice scripts call
 * Click for a tap effect and fill the hop, nap, no and ruybang renderers. TakePic, SavePic and
 * ExitPic form the photo flow: TakePic shows the frame, then exactly one of SavePic or ExitPic
 * closes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level9Manager : MonoBehaviour {
	public TakePicture take;
	public FinishLevel finishLevel;
	public GameObject[] uiChange;
	public GameObject clickEffect;
	public GameObject effect;
	public GameObject effectDone;
	public GameObject [] diabanh;
	public GameObject tayhuongdan;
	public GameObject background;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject hop;
	public GameObject nap;
	public GameObject ruybang;
	public GameObject no;
	public GameObject savePic;
	public GameObject exitPic;
	public GameObject takePicture;
	public GameObject khunghinh;
	public GameObject setting;
	public GameObject next;
	public GameObject[] panelTrangTri;
	public Sprite [] hopSprite;
	public Sprite [] noSprite;
	public Sprite [] ruybangSprite;
	public Sprite [] napSprite;
	public List<GameObject> listBanh = new List<GameObject>();
	public List<GameObject> listPrefabs = new List<GameObject>();
	public GameObject [] panel;
	public SoundManager sound;
	public GameObject[] prefabs;

	IEnumerator Start () {
		MyAdsManager.ShowBanner ();
		// Only one of soundOff and soundOn is left active, matching the static flag.
		if (!SoundManager.checkSoundOff) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		} else if (SoundManager.checkSoundOff) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
		// Stores 2 under "LoadLoad" and 9 under "nowplay" in PlayerPrefs.
		PlayerPrefs.SetInt ("LoadLoad", 2);
		PlayerPrefs.SetInt ("nowplay", 9);
		// The cakes saved by Level 8 are found by name among the Resources prefabs; the list is
		// cleared first, since a replay of this scene loads them again.
		globalPrefabs.objectList.Clear ();
		globalPrefabs.LoadAll ("");
		DiaBanh ();
		// The first panel slides for 0.5 s, then the second. The next collider is enabled only
		// after a further 0.6 s, so it cannot be tapped while the panels are still moving.
		iTween.MoveTo(panel[0],panel[1].transform.position,0.5f);
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo(panel[2],panel[3].transform.position,0.5f);
		yield return new WaitForSeconds (0.6f);
		next.GetComponent<CircleCollider2D> ().enabled = true;
	}

	public void Click(){
		// A depth of 20 places the effect 20 units in front of the camera at the pointer's screen
		// spot. The effect destroys itself after one second.
		Vector3 pos = new Vector3(Input.mousePosition.x,Input.mousePosition.y, 20);
		Vector3 touchPosWorld = Camera.main.ScreenToWorldPoint(pos);
		GameObject prefab = Instantiate(clickEffect, touchPosWorld, Quaternion.identity);
		Destroy (prefab, 1F);
	}

	void DiaBanh(){

		// Each of the four names in Soluongbanh picks a prefab, which is placed on diabanh[1] to
		// diabanh[4]. Setting localScale to 1 after parenting makes the prefab take on its plate's
		// scale.
		GameObject bot1 = (GameObject) Instantiate(globalPrefabs.getPrefab (Soluongbanh.preString1), diabanh[1].transform.position, Quaternion.identity);
		bot1.transform.parent = diabanh [1].transform;
		bot1.transform.localScale = new Vector3 (1F, 1F, 1F);
		GameObject bot2 = (GameObject) Instantiate(globalPrefabs.getPrefab (Soluongbanh.preString2), diabanh[2].transform.position, Quaternion.identity);
		bot2.transform.parent = diabanh [2].transform;
		bot2.transform.localScale = new Vector3 (1F, 1F, 1F);
		GameObject bot3 = (GameObject) Instantiate(globalPrefabs.getPrefab (Soluongbanh.preString3), diabanh[3].transform.position, Quaternion.identity);
		bot3.transform.parent = diabanh [3].transform;
		bot3.transform.localScale = new Vector3 (1F, 1F, 1F);
		GameObject bot4 = (GameObject) Instantiate(globalPrefabs.getPrefab (Soluongbanh.preString4), diabanh[4].transform.position, Quaternion.identity);
		bot4.transform.parent = diabanh [4].transform;
		bot4.transform.localScale = new Vector3 (1F, 1F, 1F);
	}

	public IEnumerator TakePic(){
		// The button and the settings are hidden first and the capture comes 0.1 s later, so the
		// capture is taken a moment after they are hidden.
		takePicture.GetComponent<CircleCollider2D>().enabled = false;
		takePicture.GetComponent<SpriteRenderer> ().enabled = false;
		sound.TakePic ();
		Click ();
		setting.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		take.CaptureScreen ();
		yield return new WaitForSeconds (0.1f);
		background.SetActive (true);
		// The frame grows to 0.18 over one second. The save and exit colliders wait for that one
		// second, so they cannot be pressed while it is still growing.
		iTween.ScaleTo (khunghinh.gameObject, new Vector3 (0.18f, 0.18f, 0.18f), 1F);
		yield return new WaitForSeconds (1F);
		savePic.GetComponent<BoxCollider2D> ().enabled = true;
		exitPic.GetComponent<BoxCollider2D> ().enabled = true;
	}
		
	public IEnumerator SavePic(){
		take.save ();
		Click ();
		sound.SuccessOne ();
		// Turning off both colliders stops further presses on save or exit once saving has begun.
		savePic.GetComponent<BoxCollider2D> ().enabled = false;
		exitPic.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.ScaleTo (khunghinh.gameObject, Vector3.zero, 1F);
		effectDone.SetActive (true);
		// FinishDone starts two seconds after the save, while effectDone is showing.
		yield return new WaitForSeconds (2F);
		background.SetActive (true);
		StartCoroutine(finishLevel.FinishDone ());
	}

	/// <summary>
	/// Undoes TakePic: it shrinks the frame, hides the background and brings back the settings and
	/// the photo button.
	/// </summary>
	public void ExitPic(){
		Click ();
		setting.SetActive (true);
		savePic.GetComponent<BoxCollider2D> ().enabled = false;
		exitPic.GetComponent<BoxCollider2D> ().enabled = false;
		iTween.ScaleTo (khunghinh.gameObject, Vector3.zero, 1F);
		takePicture.GetComponent<SpriteRenderer> ().enabled = true;
		takePicture.GetComponent<CircleCollider2D>().enabled = true;
		background.SetActive (false);
	}
}
