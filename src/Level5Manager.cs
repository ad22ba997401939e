/*
 * Sets up a scene in which a chosen subset of preplaced objects is gathered into one list, and
 * each listed object is clickable and full size only near a center point. Start shows the banner,
 * matches the sound icons to SoundManager.checkSoundOff and writes progress keys to PlayerPrefs.
 * It then fills listBanh through DisplayBanh, clears the four checkKieu flags and draws a new
 * randomKem. Every frame, Update scales each listed object and toggles its collider according to
 * its horizontal distance from center.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class Level5Manager : MonoBehaviour
{
    public List<GameObject> listBanh=new List<GameObject>();
    public List<GameObject> listBanhChin = new List<GameObject>();
    public List<GameObject> listBanhSong = new List<GameObject>();
    public List<GameObject> listBanhNuong = new List<GameObject>();


    public FinishLevel finishLevel;
    public SoundManager sound;
    public GameObject clickEffect;
    public GameObject effect;
    public GameObject effectDone;
    public GameObject tayhuongdan;
    public GameObject background, soundOff, soundOn, content, center;
    public GameObject[] kieubanh1, kieubanh2, kieubanh3, kieubanh4;
    public int countStep;
    public float khoangcach;
    public bool checkHuongDan;

    // Use this for initialization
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
        // Both keys are overwritten each time the scene starts.
        PlayerPrefs.SetInt("LoadLoad", 2);
        PlayerPrefs.SetInt("nowplay", 5);
        DisplayBanh();
        Soluongbanh.checkKieu4 = false;
        Soluongbanh.checkKieu1 = false;
        Soluongbanh.checkKieu2 = false;
        Soluongbanh.checkKieu3 = false;
        // The int overload of Random.Range excludes its upper bound, so randomKem falls between 0
        // and 6.
        Soluongbanh.randomKem = UnityEngine.Random.Range(0, 7);
    }
    void Update()
    {
        for (int i = 0; i < listBanh.Count; i++)
        {
            // The comparison is strict. With khoangcach 2 and center at x 0, an object at x 2.5
            // shrinks to 0.6 and loses its collider, while one at exactly x 2 stays full size and
            // clickable.
            if (Mathf.Abs(listBanh[i].transform.position.x - center.transform.position.x) > khoangcach)
            {
                listBanh[i].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                listBanh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            else
            {
                listBanh[i].transform.localScale = new Vector3(1f, 1f, 1f);
                listBanh[i].GetComponent<CircleCollider2D>().enabled = true;
            }

        }
    }
    /// <summary>
    /// Appends the first Soluongbanh.kieuN objects of each kieubanhN array in kieu1 to kieu4 order,
    /// so each count must not exceed its array's length. Each appended object is moved under
    /// content. This runs once from Start, so listBanh is filled before Update first reads it.
    /// </summary>
    void DisplayBanh()
    {
        if (Soluongbanh.kieu1 != 0)
        {
            for (int i = 0; i < Soluongbanh.kieu1; i++)
            {
                listBanh.Add(kieubanh1[i]);
                kieubanh1[i].transform.parent = content.transform;
            }
        }
        if (Soluongbanh.kieu2 != 0)
        {
            for (int i = 0; i < Soluongbanh.kieu2; i++)
            {
                listBanh.Add(kieubanh2[i]);
                kieubanh2[i].transform.parent = content.transform;
            }
        }
        if (Soluongbanh.kieu3 != 0)
        {
            for (int i = 0; i < Soluongbanh.kieu3; i++)
            {
                listBanh.Add(kieubanh3[i]);
                kieubanh3[i].transform.parent = content.transform;
            }
        }
        if (Soluongbanh.kieu4 != 0)
        {
            for (int i = 0; i < Soluongbanh.kieu4; i++)
            {
                listBanh.Add(kieubanh4[i]);
                kieubanh4[i].transform.parent = content.transform;
            }
        }
    }
}
