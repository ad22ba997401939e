/*
 * Coordinates the ingredient steps of the second level. dovat lists the items in order, and
 * countStep is the index of the one currently unlocked; each item raises countStep and calls
 * FirstStep when done. HuongDan moves the guide hand tayhuongdan from that item to batbot[0] in a
 * repeating loop, and the hand is shown only while checkHuongDan is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level2Manager : MonoBehaviour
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
    public GameObject[] dovat;
    public GameObject[] batbot;
    public int countStep;
    public bool checkHuongDan;
    void Start()
    {
        MyAdsManager.ShowBanner();
        // The sound icons follow the static SoundManager.checkSoundOff flag.
        if(SoundManager.checkSoundOff == false)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if (SoundManager.checkSoundOff == true)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        PlayerPrefs.SetInt("LoadLoad", 2);
        PlayerPrefs.SetInt("nowplay", 2);
        StartCoroutine(FirstStep());
    }

    void Update()
    {
        if(checkHuongDan == false)
        {
            tayhuongdan.SetActive(true);
        }
        else if (checkHuongDan == true)
        {
            tayhuongdan.SetActive(false);
        }
    }

    public void Click()
    {
        // A z of 20 is the distance from the camera at which the click effect appears; each effect
        // is destroyed after one second.
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        GameObject effects = Instantiate(clickEffect, objPosition, Quaternion.identity);
        Destroy(effects, 1);
    }

    public IEnumerator FirstStep()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(HuongDan());
        // countStep must stay below dovat.Length here.
        dovat[countStep].GetComponent<CircleCollider2D>().enabled = true;
        dovat[countStep].GetComponent<Animator>().enabled = true;
    }

    public IEnumerator HuongDan()
    {
        tayhuongdan.transform.position = dovat[countStep].transform.position;
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(tayhuongdan, iTween.Hash("position", batbot[0].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.7f);
        // The loop restarts itself every 1 s with no exit condition.
        StartCoroutine(HuongDan());
    }
}
