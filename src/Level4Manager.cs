/*
 * Holds the shared state and references for this level and drives its guide hand. Start shows the
 * banner, matches the sound icons to SoundManager.checkSoundOff, writes progress to PlayerPrefs
 * and builds the items from the Soluongbanh counts. PowerLv4 starts FirstStep, which moves khay[0]
 * and starts the looping HuongDan guide; other scripts set checkHuongDan, which Update reads every
 * frame to show or hide tayhuongdan.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4Manager : MonoBehaviour {
	public FinishLevel finishLevel;
	public List<GameObject> listBanh = new List<GameObject>();
	public List<GameObject> listBanhChin = new List<GameObject>();
	public List<GameObject> listBanhSong = new List<GameObject>();
	public List<GameObject> listBanhNuong = new List<GameObject>();
	public SoundManager sound;
	public GameObject clickEffect;
	public GameObject effect;
	public GameObject effectDone;
	public GameObject tayhuongdan;
	public GameObject background;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject[] khay;
	public GameObject[] khayPos;
	public GameObject[] kieubanh;
	public GameObject[] chaobanh;
	public GameObject[] banhchin;
	public GameObject[] nhietdo;
	public int countKhuon;
	public int countKhay;
	public int countStep;
	public bool checkHuongDan;

	// Use this for initialization
	void Start () {
		MyAdsManager.ShowBanner();
		if (SoundManager.checkSoundOff == false) {
					soundOff.SetActive (false);
					soundOn.SetActive (true);
		} else if (SoundManager.checkSoundOff == true) {
					soundOff.SetActive (true);
					soundOn.SetActive (false);
		}
		PlayerPrefs.SetInt ("LoadLoad", 2);
		PlayerPrefs.SetInt("nowplay",4);
		DisplayBanh();
		Soluongbanh.countTrangtri = 0;
	}

		public void Click()
	{
		// A depth of 20 spawns the effect 20 units in front of the main camera under the pointer;
		// each copy is destroyed after one second.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y,20f);
		Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
		GameObject clickPos = Instantiate(clickEffect,pos,Quaternion.identity);
		Destroy(clickPos,1f);
	}

	public IEnumerator FirstStep()
	{
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(khay[0], iTween.Hash("position", khay[1].transform.position, "time", .5f, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(0.5f);
		checkHuongDan = false;
		StartCoroutine(HuongDan());
	}

	// Update is called once per frame
	void Update () {
		if(checkHuongDan == false){
			tayhuongdan.SetActive(true);
		}else if(checkHuongDan == true){
			tayhuongdan.SetActive(false);
		}
	}

	private IEnumerator HuongDan()
	{
		// With countStep 0 the hand moves from khayPos[0] to chaobanh[4]; with countStep 1, set by
		// PowerOffLv4, from listBanhNuong[0] to khayPos[0]. Each pass takes two seconds and then
		// starts a new HuongDan.
		if(countStep == 0){
		tayhuongdan.transform.position = khayPos[0].transform.position;
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(tayhuongdan, iTween.Hash("position", chaobanh[4].transform.position, "time", 1, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(1.5f);
		}else if(countStep == 1){
			tayhuongdan.transform.position = listBanhNuong[0].transform.position;
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(tayhuongdan, iTween.Hash("position", khayPos[0].transform.position, "time", 1, "easetype", iTween.EaseType.easeInQuad));
		yield return new WaitForSeconds(1.5f);
		}
		StartCoroutine(HuongDan());
	}

	private void DisplayBanh()
	{
		// Adds one entry per counted item in kind order 1 to 4, for example kieu1 = 2 and kieu3 =
		// 1 give kieubanh[0], kieubanh[0], kieubanh[2].
		if(Soluongbanh.kieu1 != 0){
					for (var i = 0; i < Soluongbanh.kieu1; i ++) {
							listBanh.Add (kieubanh [0]);
							listBanhChin.Add (banhchin [0]);
					}
			}

		if (Soluongbanh.kieu2 != 0) {
					for (var i = 0; i < Soluongbanh.kieu2; i ++) {
							listBanh.Add (kieubanh [1]);
							listBanhChin.Add (banhchin [1]);
					}
			}

		if (Soluongbanh.kieu3 != 0) {
					for (var i = 0; i < Soluongbanh.kieu3; i ++) {
							listBanh.Add (kieubanh [2]);
							listBanhChin.Add (banhchin [2]);
					}
			}

		if (Soluongbanh.kieu4 != 0) {
					for (var i = 0; i < Soluongbanh.kieu4; i ++) {
							listBanh.Add (kieubanh [3]);
							listBanhChin.Add (banhchin [3]);
					}
			}
// Item i goes to khayPos[i], so the total count must not exceed khayPos.Length. Each copy is
// parented to its slot, and the matching listBanhChin copy is parented to it.
for (var i = 0; i < listBanh.Count; i ++) {
			var banhSong = Instantiate(listBanh[i],khayPos[i].transform.position, Quaternion.identity);
			listBanhSong.Add(banhSong);
			banhSong.transform.parent = khayPos[i].transform;
			GameObject banhNuong = Instantiate (listBanhChin [i], khayPos[i].transform.position, Quaternion.identity);
			banhNuong.transform.parent = banhSong.transform;
			listBanhNuong.Add(banhNuong);
			}
		}
}
