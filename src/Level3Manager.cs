/*
 * Holds the scene references and counters for this level, plus the helpers the mold and cake
 * scripts call. Start shows the banner, matches the sound buttons to SoundManager.checkSoundOff,
 * writes two PlayerPrefs keys and resets the Soluongbanh type counts. Molds report through Soluong
 * and countKhuon, and chosen cakes through DisplayKieu1 and listBanh. ChonBanhDone then opens the
 * tray stage, where XepBanhLv3 places cakes using countKhay and khayPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3Manager : MonoBehaviour
{
    public FinishLevel finishLevel;
    public SoundManager sound;
    public GameObject clickEffect;
    public GameObject effect;
    public GameObject effectDone;
    public GameObject tayhuongdan;
    public GameObject background;
    public GameObject soundOff;
    public GameObject soundOn;
    public GameObject[] topLeft;
    public GameObject[] topRight;
    public GameObject[] botLeft;
    public GameObject[] botRight;
    public GameObject[] khuonbanh;
    public GameObject[] khay;
    public GameObject[] khayPos;

    public int countKhuon;
    public int countKhay;
    public List<GameObject> listBanh = new List<GameObject>();
    public bool checkTopleft;
    public bool checkTopright;
    public bool checkBotright;
    public bool checkBotleft;
    int random;
    // Start is called before the first frame update
    void Start()
    {
        MyAdsManager.ShowBanner();
        if (!SoundManager.checkSoundOff)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if (SoundManager.checkSoundOff)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        PlayerPrefs.SetInt("LoadLoad", 2);
        PlayerPrefs.SetInt("nowplay", 3);
        // random indexes khuonbanh and picks the mold that the hint hand in HuongDan starts from.
        random = Random.Range(0, khuonbanh.Length);
        CheckFirst();
    }
    public void Click()
    {
        Vector3 _mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 _mousePos = Camera.main.ScreenToWorldPoint(_mouse);
        // The effect appears at the mouse position, 20 units in front of the camera, and is
        // destroyed after one second.
        GameObject particle = Instantiate(clickEffect, _mousePos, Quaternion.identity);
        Destroy(particle, 1f);
    }
    void CheckFirst()
    {
        Soluongbanh.kieu1 = 0;
        Soluongbanh.kieu2 = 0;
        Soluongbanh.kieu3 = 0;
        Soluongbanh.kieu4 = 0;
    }
    /// <summary>
    /// Hides every option in the group chosen by count except index countArr. Counts 0 to 3 map to
    /// topLeft, topRight, botRight and botLeft; other values change nothing. For count 1 and
    /// countArr 2, every topRight entry except topRight[2] is deactivated.
    /// </summary>
    public void DisplayKieu1(int count, int countArr)
    {
        if (count == 0)
        {
            for (int i = 0; i < topLeft.Length; i++)
            {
                if (i != countArr)
                {
                    topLeft[i].SetActive(false);
                }
            }
        }
        else if (count == 1)
        {
            for (int i = 0; i < topRight.Length; i++)
            {
                if (i != countArr)
                {
                    topRight[i].SetActive(false);
                }
            }
        }
        else if (count == 2)
        {
            for (int i = 0; i < botRight.Length; i++)
            {
                if (i != countArr)
                {
                    botRight[i].SetActive(false);
                }
            }
        }
        else if (count == 3)
        {
            for (int i = 0; i < botLeft.Length; i++)
            {
                if (i != countArr)
                {
                    botLeft[i].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Maps count 0 to 3 onto kieu1 to kieu4; any other value is ignored.
    /// </summary>
    public void Soluong(int count)
    {
        if (count == 0)
        {
            Soluongbanh.kieu1++;
        }
        else if (count == 1)
        {
            Soluongbanh.kieu2++;
        }else if (count == 2)
        {
            Soluongbanh.kieu3++;
        }
        else if (count == 3)
        {
            Soluongbanh.kieu4++;
        }
    }
    public IEnumerator ChonBanhDone()
    {
        iTween.MoveTo(khay[0], iTween.Hash("position", khay[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(.5f);
        // Turning on both the collider and XepBanhLv3 is what lets each chosen cake be dragged to
        // the tray.
        for (int i = 0; i < listBanh.Count; i++)
        {
            listBanh[i].GetComponent<CircleCollider2D>().enabled = true;
            listBanh[i].GetComponent<XepBanhLv3>().enabled = true;
        }
    }
    public IEnumerator HuongDan()
    {
        // Each cycle snaps the hand to the random mold and waits half a second. It then glides the
        // hand to topLeft[0] over one second, waits 1.5 seconds and restarts itself.
        tayhuongdan.transform.position = khuonbanh[random].transform.position;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(tayhuongdan, iTween.Hash("position", topLeft[0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(HuongDan());
    }
}
