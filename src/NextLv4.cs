/*
 * Plays the click sound on mouse down, then after 0.3 seconds loads the LoadLevel scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLv4 : MonoBehaviour {
	public SoundManager sound;
	private IEnumerator OnMouseDown()
	{
		sound.Click();
		yield return new WaitForSeconds(0.3f);
		SceneManager.LoadScene("LoadLevel");
	}
}
