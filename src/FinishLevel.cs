/*
 * Times the level until FinishDone runs, then awards stars from the average time per counted
 * action and unlocks the result buttons. Update adds frame time while checkTime is false.
 * FinishDone stops the timer, scales the panel, and reveals stars one by one with a sound each.
 * Only after that does it enable the button colliders. Replay, Next and Home each play a click
 * sound and load a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishLevel : MonoBehaviour
{
    public SoundManager sound;
    public GameObject[] star;
    public GameObject[] button;
    public float time;
    public float timeDone;
    public float countThaoTac;
    public bool checkTime = false;

    // Update is called once per frame
    void Update()
    {
        if (checkTime == false)
        {
            time += Time.deltaTime;
        }
    }
    public IEnumerator FinishDone()
    {
        checkTime = true;
        // Example: 24 seconds over 3 actions gives 8, which earns every star.
        timeDone = time / countThaoTac;
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        if (PlayerPrefs.GetInt("nowplay") != 9)
        {
            sound.ChooseLevel();
        }
        // Under 10 seconds per action shows all stars, 10 to 15 all but one, and above 15 all but
        // two.
        if (timeDone < 10)
        {
            for (int i = 0; i < star.Length; i++)
            {
                sound.SuccessOne();
                iTween.ScaleTo(star[i].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
                yield return new WaitForSeconds(0.3f);
            }
        }
        else if (timeDone >= 10 && timeDone <= 15)
        {
            for (int i = 0; i < star.Length - 1; i++)
            {
                sound.SuccessOne();
                iTween.ScaleTo(star[i].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
                yield return new WaitForSeconds(0.3f);
            }
        }
        else if (timeDone > 15)
        {
            for (int i = 0; i < star.Length - 2; i++)
            {
                sound.SuccessOne();
                iTween.ScaleTo(star[i].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
                yield return new WaitForSeconds(0.3f);
            }
        }
        // The result buttons can only receive mouse clicks once their colliders are enabled here,
        // after every star has appeared.
        for (int a = 0; a < button.Length; a++)
        {
            button[a].GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    public void Replay()
    {
        sound.Click();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void Next()
    {
        sound.Click();
        SceneManager.LoadScene("LoadLevel");
    }
    public void Home()
    {
        sound.Click();
        SceneManager.LoadScene("Start");
    }
}
