/*
 * Clicking this object loads the scene named Level3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackLv5 : MonoBehaviour {

	private void OnMouseDown()
	{
		SceneManager.LoadScene("Level3");
	}
}
