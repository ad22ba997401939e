/*
 * Clicking plays the click sound, waits 0.3 seconds and loads Level4. This works because
 * OnMouseDown runs as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLv3 : MonoBehaviour
{
    public SoundManager sound;
    IEnumerator OnMouseDown()
    {
        sound.Click();
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene("Level4");
    }
}
