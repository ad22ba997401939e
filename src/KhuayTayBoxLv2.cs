/*
 * Stirring check that counts only the time spent moving inside a collider tagged xepdo. Update
 * tweens currentPos toward this object every frame, so currentPos trails while the stirrer moves
 * and matches it when still. That gap decides whether time accumulates, the bot animates and sound
 * plays. After 5.5 s of movement it shows effectDone, parks the parent stirrer and calls Finish
 * one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KhuayTayBoxLv2 : MonoBehaviour
{
    public Level2Manager level;
    public GameObject bot;
    public GameObject currentPos;
    public GameObject[] target;
    public float time;
    AudioSource audioSource;
    bool check;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            GetComponentInParent<SpriteRenderer>().sortingLayerName = "Default";
            check = true;
            for (int i = 0; i < target.Length; i++)
            {
                target[i].SetActive(false);
            }
            bot.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            GetComponentInParent<SpriteRenderer>().sortingLayerName = "duoi";
            // Leaving clears check but keeps time, so stirring progress carries over to the next
            // entry.
            check = false;
        }
    }

    void Update()
    {
        if (check == true)
        {
            iTween.MoveTo(currentPos, transform.position, 0.1f);
            if(currentPos.transform.position != transform.position)
            {
                time += Time.deltaTime;
                bot.GetComponent<Animator>().enabled = true;

                // Sound pulses in half-second windows: at time 1.2 it plays, while at 0.7 or 1.8
                // it is silent.
                if(time < 0.5f || (time > 1.0f && time < 1.5f) || (time > 2.0f && time < 2.5f) || (time > 3.0f && time < 3.5f) || (time > 4.0f && time < 4.5f) || (time > 5.0f && time < 5.5f))
                {
                    audioSource.enabled = true;
                }
                else
                {
                    audioSource.enabled = false;
                }

                if(time > 5.5f)
                {
                    audioSource.enabled = false;
                    // Clearing check stops Update from repeating the finish steps on later frames.
                    check = false;
                    GetComponent<CircleCollider2D>().enabled = false;
                    level.effectDone.SetActive(true);
                    transform.parent.GetComponent<KhuayTayLv2>().enabled = false;
                    transform.parent.position = new Vector3(10, 10, 10);
                    Invoke("Finish", 1.0f);
                }
            }
            else if (currentPos.transform.position == transform.position)
            {
                audioSource.enabled = false;
                bot.GetComponent<Animator>().enabled = false;
            }
        }
    }

    void Finish()
    {
        level.background.SetActive(true);
        StartCoroutine(level.finishLevel.FinishDone());
    }
}
