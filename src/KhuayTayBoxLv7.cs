/*
 * Counts stirring time while a collider tagged xepdo is inside: entering raises the first
 * SpriteRenderer on this object or its parents to Default, hides every target and shows bot, and
 * leaving restores duoi and pauses counting. Each frame during contact, currentPos is tweened
 * toward this object, and time grows only while the two positions differ, that is while the object
 * is moving. Past 5.5 s it shows effect and, 2 s later, sets the Soluongbanh flag for countPhache
 * and loads Level6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class KhuayTayBoxLv7 : MonoBehaviour
{
    public GameObject bot;
    public GameObject currentPos;
    public GameObject effect;
    public GameObject[] target;
    public float time;
    /// <summary>
    /// True between entering and leaving contact, and cleared once stirring finishes so Update
    /// stops counting.
    /// </summary>
    bool check;
    AudioSource audioSource;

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
            check = false;
        }
    }
    void Update()
    {
        if (check)
        {
            iTween.MoveTo(currentPos, transform.position, 0.1f);
            // Vector3 == allows a tiny tolerance, so once the object holds still, currentPos soon
            // matches it and the count, sound and animation stop.
            if (currentPos.transform.position != transform.position)
            {

                time += Time.deltaTime;
                bot.GetComponent<Animator>().enabled = true;
                // Sound plays in the first half of each second up to 5.5 s: at time 1.2 it is on,
                // at 1.7 off.
                if (time < 0.5f || (time > 1 && time < 1.5f) || (time > 2 && time < 2.5f) || (time > 3 && time < 3.5f) || (time > 4 && time < 4.5f) || (time > 5f && time < 5.5f))
                {
                    audioSource.enabled = true;
                }
                else
                {
                    audioSource.enabled = false;
                }
                if (time > 5.5f)
                {
                    audioSource.enabled = false;
                    // Clearing check here queues PhaCheDone once; without it Update would call
                    // Invoke again on every later frame.
                    check = false;
                    effect.SetActive(true);
                    Invoke("PhaCheDone", 2f);
                }
            }
            else if (currentPos.transform.position == transform.position)
            {
                audioSource.enabled = false;
                bot.GetComponent<Animator>().enabled = false;
            }

        }
    }
    void PhaCheDone()
    {
        if (Soluongbanh.countPhache == 0)
        {
            Soluongbanh.checkKiwi = true;
        }
        else if (Soluongbanh.countPhache == 1)
        {
            Soluongbanh.checkDuaChuot = true;
        }
        else if (Soluongbanh.countPhache == 2)
        {
            Soluongbanh.checkDuaHau = true;
        }
        else if (Soluongbanh.countPhache == 3)
        {
            Soluongbanh.checkChuoi = true;
        }
        else if (Soluongbanh.countPhache == 4)
        {
            Soluongbanh.checkChery = true;
        }
        else if (Soluongbanh.countPhache == 5)
        {
            Soluongbanh.checkTao = true;
        }
        else if (Soluongbanh.countPhache == 6)
        {
            Soluongbanh.checkDua = true;
        }
        else if (Soluongbanh.countPhache == 7)
        {
            Soluongbanh.checkDautay = true;
        }
        SceneManager.LoadScene("Level6");
    }
}
