/*
 * While a collider tagged xepdo stays in contact, it moves the first SpriteRenderer on this object
 * or its parents to the Default sorting layer, hides every target, shows and animates bot, plays
 * the attached audio and adds frame time to time. Past 5.5 s it silences the audio, shows effect
 * and queues PhaCheDone, which sets the Soluongbanh flag chosen by countPhache and loads Level6.
 * Leaving contact stops sound and animation and restores the duoi layer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class KhayAutoLv7 : MonoBehaviour
{
    public GameObject bot;
    public GameObject currentPos;
    public GameObject effect;
    public GameObject[] target;
    /// <summary>
    /// Exit does not reset this, so separate contacts add up: 3 s then 2.6 s passes 5.5 s.
    /// </summary>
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
            for (int i = 0; i < target.Length; i++)
            {
                target[i].SetActive(false);
            }
            bot.GetComponent<SpriteRenderer>().enabled = true;
            bot.GetComponent<Animator>().enabled = true;
            time += Time.deltaTime;
            audioSource.enabled = true;
            if (time > 5.5f)
            {
                audioSource.enabled = false;
                effect.SetActive(true);

                // The 1 s delay lets the effect show before the scene changes. Contact goes on
                // meanwhile, so the call is queued only once.
                if (!IsInvoking("PhaCheDone"))
                    Invoke("PhaCheDone", 1f);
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
    /// <summary>
    /// countPhache values 0 to 7 each set one flag; any other value sets none, and Level6 still
    /// loads.
    /// </summary>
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
