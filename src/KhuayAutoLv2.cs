/*
 * Stirring check that runs while this collider overlaps one tagged xepdo. It switches on the bot
 * animation and sound and adds each frame's time to time. Once that total passes 5.5 s it shows
 * effectDone, parks the parent stirrer and calls Finish a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KhuayAutoLv2 : MonoBehaviour
{
    public Level2Manager level;
    public GameObject bot;
    public GameObject[] target;
    public float time;
    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            GetComponentInParent<SpriteRenderer>().sortingLayerName = "Default";
            for(int i = 0; i < target.Length; i++)
            {
                target[i].SetActive(false);
            }
            bot.GetComponent<SpriteRenderer>().enabled = true;
            bot.GetComponent<Animator>().enabled = true;
            audioSource.enabled = true;
            // time is not reset on exit, so overlap periods add up; for example, 3 s then 2.6 s
            // passes 5.5.
            time += Time.deltaTime;
            if (time > 5.5f)
            {
                audioSource.enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
                level.effectDone.SetActive(true);
                transform.parent.GetComponent<KhuayTayLv2>().enabled = false;
                // Moving the parent to (10, 10, 10) takes the stirrer away from the bowl after its
                // drag script is switched off.
                transform.parent.position = new Vector3(10, 10, 10);
                Invoke("Finish", 1.0f);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            audioSource.enabled = false;
            GetComponentInParent<SpriteRenderer>().sortingLayerName = "duoi";
            bot.GetComponent<Animator>().enabled = false;
        }
    }

    void Finish()
    {
        level.background.SetActive(true);
        StartCoroutine(level.finishLevel.FinishDone());
    }
}
