/*
 * On release, if x is still within 0.1 units of where mouse down recorded it in currentPos, it
 * sets only checkKieu2 among the four flags and loads Level6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Chon2Lv5 : MonoBehaviour {
		public Level5Manager level;
	public GameObject currentPos;
	private void OnMouseDown()
	{
		currentPos.transform.position = transform.position;

	}

	private void OnMouseUp()
	{

		if(Mathf.Abs(transform.position.x - currentPos.transform.position.x) < .1){
		Soluongbanh.checkKieu2 = true;
		Soluongbanh.checkKieu1 = false;
		Soluongbanh.checkKieu3 = false;
		Soluongbanh.checkKieu4 = false;
		SceneManager.LoadScene("Level6");
		level.tayhuongdan.SetActive(false);
		}
	}
}
