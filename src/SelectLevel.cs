/*
 * Clicking a level button locks every level button, records the chosen level, and scales this
 * button to 1 over half a second. It then loads the LoadLevel scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour
{
    public int countLevel;
    public SelectManager selectManager;

    

    void OnMouseDown()
    {
        StartCoroutine(Click());
    }

    IEnumerator Click()
    {
        for(int i = 0; i < selectManager.level.Length; i++)
        {
            // Disabling every collider keeps a second tap from starting another load.
            selectManager.level[i].GetComponent<BoxCollider2D>().enabled = false;
        }

        // SelectManager reads nowplay on its next Start to place the hand on this level.
        PlayerPrefs.SetInt("nowplay", countLevel);
        gameObject.GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.5f);

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("LoadLevel");
    }
}
