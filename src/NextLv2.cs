/*
 * Clicking plays the click sound, waits 0.3 s, then loads the LoadLevel scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLv2 : MonoBehaviour
{
    public SoundManager sound;
    IEnumerator OnMouseDown()
    {
        sound.Click();
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("LoadLevel");
    }
}
