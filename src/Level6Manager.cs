/*
 * Sets up the Level 6 scene. It matches the sound icons to SoundManager.checkSoundOff, writes
 * PlayerPrefs keys, places tayhuongdan and restores visuals from Soluongbanh's static flags and
 * counters, which persist across scene loads. The item scripts call Click and read this class's
 * arrays, sound and effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level6Manager : MonoBehaviour
{
    public FinishLevel finishLevel;
    public SoundManager sound;
    public GameObject clickEffect;
    public GameObject effect, effectDone;
    public GameObject tayhuongdan;
    public GameObject background, soundOff, soundOn, next;
    public GameObject[] kieubanh;
    public GameObject[] kem1, kem2, kem3, kem4;
    public GameObject[] binh;
    public Image[] kieukem;

    void Start()
    {
        MyAdsManager.ShowBanner();
        if(SoundManager.checkSoundOff == false)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if(SoundManager.checkSoundOff == true)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        PlayerPrefs.SetInt("LoadLoad", 2);
        PlayerPrefs.SetInt("nowplay", 6);
        // A randomKem of 10 leaves tayhuongdan where it is. Any other value indexes binh, so it
        // must be within binh's range.
        if (Soluongbanh.randomKem != 10)
        {
            tayhuongdan.transform.position = binh[Soluongbanh.randomKem].transform.position;
        }
        StartCoroutine(FirstStep());
    }

    public void Click()
    {
        // Depth 20 places the converted point 20 units in front of the camera, where the click
        // effect spawns.
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
        GameObject eff1 = Instantiate(clickEffect, pos, Quaternion.identity);
        // Each copy is destroyed after one second, so repeated clicks don't pile up objects.
        Destroy(eff1, 1f);
    }
    IEnumerator FirstStep()
    {
        // Only the first true checkKieu flag activates a kieubanh entry. If none is true, none is
        // activated.
        if (Soluongbanh.checkKieu1)
        {
            kieubanh[0].SetActive(true);
        }
        else if (Soluongbanh.checkKieu2)
        {
            kieubanh[1].SetActive(true);
        }
        else if (Soluongbanh.checkKieu3)
        {
            kieubanh[2].SetActive(true);
        }
        else if (Soluongbanh.checkKieu4)
        {
            kieubanh[3].SetActive(true);
        }
        CheckKem();
        // Nothing follows the wait, so all of this coroutine's work happens on its first frame.
        yield return new WaitForSeconds(1f);
    }
    void CheckKem()
    {
        // Each true flag refills its image: Kiwi 0, DuaChuot 1, DuaHau 2, Chuoi 3, Chery 4, Tao 5,
        // Dua 6, Dautay 7. KemKiwi, KemDuaHau and KemTao drain indices 0, 2 and 5.
        if(Soluongbanh.checkKiwi == true)
        {
            kieukem[0].fillAmount = 1;
        }
        if (Soluongbanh.checkDuaChuot == true)
        {
            kieukem[1].fillAmount = 1;
        }
        if (Soluongbanh.checkDuaHau == true)
        {
            kieukem[2].fillAmount = 1;
        }
        if (Soluongbanh.checkChuoi == true)
        {
            kieukem[3].fillAmount = 1;
        }
        if (Soluongbanh.checkChery == true)
        {
            kieukem[4].fillAmount = 1;
        }
        if (Soluongbanh.checkTao == true)
        {
            kieukem[5].fillAmount = 1;
        }
        if (Soluongbanh.checkDua == true)
        {
            kieukem[6].fillAmount = 1;
        }
        if (Soluongbanh.checkDautay == true)
        {
            kieukem[7].fillAmount = 1;
        }
        // Zero means no choice has been stored. Otherwise the entries from 1 up are hidden and the
        // chosen one is shown. For example, countKem1 = 2 hides kem1[1..] and shows kem1[2]. Index
        // 0 is never changed here.
        if (Soluongbanh.countKem1 != 0)
        {
            for (int i = 1; i < kem1.Length; i++)
            {
                kem1[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            kem1[Soluongbanh.countKem1].GetComponent<SpriteRenderer>().enabled = true;
        }
        if (Soluongbanh.countKem2 != 0)
        {
            for (int i = 1; i < kem2.Length; i++)
            {
                kem2[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            kem2[Soluongbanh.countKem2].GetComponent<SpriteRenderer>().enabled = true;
        }
        if (Soluongbanh.countKem3 != 0)
        {
            for (int i = 1; i < kem3.Length; i++)
            {
                kem3[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            kem3[Soluongbanh.countKem3].GetComponent<SpriteRenderer>().enabled = true;
        }
        if (Soluongbanh.countKem4 != 0)
        {
            for (int i = 1; i < kem4.Length; i++)
            {
                kem4[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            kem4[Soluongbanh.countKem4].GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
