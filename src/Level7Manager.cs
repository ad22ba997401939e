/*
 * Sets up the scene and coordinates a fixed sequence of items. Start shows the banner, shows the
 * sound toggle matching SoundManager.checkSoundOff, stores progress keys in PlayerPrefs and, by
 * Soluongbanh.countPhache, activates one qua object and picks the sprites. Items call Click for
 * feedback and, after raising countStep, run FirstStep to unlock the next item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Level7Manager : MonoBehaviour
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
    public GameObject maunuoc;
    public GameObject[] qua;
    public GameObject[] dovat;
    public GameObject[] changehoaqua;
    public Sprite[] changeSprite;
    public Sprite[] changeMauNuoc;
    /// <summary>
    /// Starts at its Inspector value; each finished item adds one.
    /// </summary>
    public int countStep;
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
        PlayerPrefs.SetInt("nowplay", 7);
        for (int i = 0; i < qua.Length; i++)
        {
            qua[Soluongbanh.countPhache].SetActive(true);
        }
        ChangeSprite();
    }
    public void Click()
    {
        // Depth 20 matches the draggable items, so the effect appears where they are dragged.
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
        GameObject clone = Instantiate(clickEffect, objPos, Quaternion.identity);
        Destroy(clone, 1f);
    }
    public IEnumerator FirstStep()
    {
        yield return new WaitForSeconds(1f);
        // Needs countStep below dovat.Length when the wait ends.
        dovat[countStep].GetComponent<CircleCollider2D>().enabled = true;
        dovat[countStep].GetComponent<Animator>().enabled = true;
    }
    void ChangeSprite()
    {
        // countPhache indexes changeSprite and changeMauNuoc, so both need an entry for each value
        // it can take; every changehoaqua renderer gets the same sprite.
        for (int i = 0; i < changehoaqua.Length; i++)
        {
            changehoaqua[i].GetComponent<SpriteRenderer>().sprite = changeSprite[Soluongbanh.countPhache];
        }
        maunuoc.GetComponent<SpriteRenderer>().sprite = changeMauNuoc[Soluongbanh.countPhache];

    }
}
