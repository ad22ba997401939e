/*
 * Runs the decorating step: Start sets the sound icons from SoundManager.checkSoundOff, writes two
 * PlayerPrefs values, shows the kieubanh entry picked by the Soluongbanh flags, slides the panels
 * in, and only then enables Next's collider. UIlv8 tabs call ChangeBox to choose which group of
 * spawned pieces can be clicked and animated. SprinkLv8 fills listSprink and listSprinkPre, and
 * SprinkPreLv8 calls XoaListSprink when a piece leaves. NextLevel8 later reads countBanh,
 * amountBanh and the three clone lists when the player moves on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Level8Manager : MonoBehaviour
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
    /// <summary>
    /// Next button: Start enables its collider, and SprinkLv8 enables its Animator once a sprinkle
    /// is placed.
    /// </summary>
    public GameObject next;
    public GameObject banhkem;
    /// <summary>
    /// FirstStep reparents this under the chosen kieubanh entry, so it moves with that entry.
    /// </summary>
    public GameObject trangtri;
    public GameObject fun;
    public GameObject keo;
    public GameObject banhquy;
    /// <summary>
    /// Parent for spawned sprinkle clones; SprinkLv8 places each clone at its position.
    /// </summary>
    public GameObject sprink;

    /// <summary>
    /// Indices 0 to 3 match checkKieu1 to checkKieu4, and countBanh stores the chosen index.
    /// </summary>
    public GameObject[] kieubanh;
    /// <summary>
    /// Entry 0 is never touched; FirstStep hides entries 1 and up, then shows the one at
    /// Soluongbanh.countKem1.
    /// </summary>
    public GameObject[] kem1;
    public GameObject[] kem2;
    public GameObject[] kem3;
    public GameObject[] kem4;
    public GameObject[] uiChild;
    /// <summary>
    /// Prefabs indexed by a piece's count; their references also serve as keys in listKeo,
    /// listBanhQuy and listSprink.
    /// </summary>
    public GameObject[] keoPre;
    public GameObject[] banhquyPre;
    public GameObject[] sprinkPre;
    /// <summary>
    /// Start moves panel[0] onto panel[1] and panel[2] onto panel[3]; UIlv8 also slides tab panels
    /// onto panel[3].
    /// </summary>
    public GameObject[] panel;
    public GameObject[] panelTrangTri;

    public Sprite[] kem;
    public Sprite[] funSprite;

    /// <summary>
    /// The lists without "Pre" hold prefab references, as XoaList* and SprinkLv8 show; the "Pre"
    /// lists hold spawned clones whose collider and Animator ChangeBox and NextLevel8 switch.
    /// </summary>
    public List<GameObject> listBanhQuy = new List<GameObject>();
    public List<GameObject> listBanhQuyPre = new List<GameObject>();
    public List<GameObject> listKeo = new List<GameObject>();
    public List<GameObject> listKeoPre = new List<GameObject>();
    public List<GameObject> listSprink = new List<GameObject>();
    public List<GameObject> listSprinkPre = new List<GameObject>();

    /// <summary>
    /// Index into kieubanh; it stays 0 if no checkKieu flag is set.
    /// </summary>
    public int countBanh = 0;
    /// <summary>
    /// The Soluongbanh count for the chosen kind, read before NextLevel8 decrements that count.
    /// </summary>
    public int amountBanh = 0;

    /// <summary>
    /// Runs as a coroutine so it can wait: the second panel starts after the first 0.5 s move, and
    /// Next's collider is enabled only after 1.1 s in total.
    /// </summary>
    IEnumerator Start()
    {
        MyAdsManager.ShowBanner();

        if (SoundManager.checkSoundOff == false)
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
        PlayerPrefs.SetInt("nowplay", 8);

        FirstStep();

        iTween.MoveTo(panel[0], panel[1].transform.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(panel[2], panel[3].transform.position, 0.5f);
        yield return new WaitForSeconds(0.6f);
        next.GetComponent<CircleCollider2D>().enabled = true;
    }
    /// <summary>
    /// Spawns clickEffect at the mouse, projected 20 units in front of the main camera, and
    /// destroys it after 1 s; SprinkLv8 and UIlv8 call it on a tap.
    /// </summary>
    public void Click()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
        GameObject clickpre = Instantiate(clickEffect, objPos, Quaternion.identity);
        Destroy(clickpre, 1f);
    }

    /// <summary>
    /// The four checks are not exclusive: if several flags are set, every matching kieubanh entry
    /// stays active, but the last one sets trangtri's parent, countBanh and amountBanh. For
    /// example, with checkKieu1 and checkKieu3 both set, countBanh is 2 and amountBanh is kieu3.
    /// </summary>
    void FirstStep()
    {
        if (Soluongbanh.checkKieu1)
        {
            kieubanh[0].SetActive(true);
            trangtri.transform.SetParent(kieubanh[0].transform);
            countBanh = 0;
            amountBanh = Soluongbanh.kieu1;
        }

        if (Soluongbanh.checkKieu2)
        {
            kieubanh[1].SetActive(true);
            trangtri.transform.SetParent(kieubanh[1].transform);
            countBanh = 1;
            amountBanh = Soluongbanh.kieu2;
        }

        if (Soluongbanh.checkKieu3)
        {
            kieubanh[2].SetActive(true);
            trangtri.transform.SetParent(kieubanh[2].transform);
            countBanh = 2;
            amountBanh = Soluongbanh.kieu3;
        }

        if (Soluongbanh.checkKieu4)
        {
            kieubanh[3].SetActive(true);
            trangtri.transform.SetParent(kieubanh[3].transform);
            countBanh = 3;
            amountBanh = Soluongbanh.kieu4;
        }

        // A count of 0 leaves kem1 as it is. A count of 2 hides entries 1 and up, then shows
        // kem1[2]; the count must be below kem1.Length.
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

    /// <summary>
    /// Removing an absent entry has no effect, so calling this twice is harmless.
    /// </summary>
    public void XoaListBanh(int count)
    {
        listBanhQuy.Remove(banhquyPre[count]);
    }

    public void XoaListKeo(int count)
    {
        listKeo.Remove(keoPre[count]);
    }

    /// <summary>
    /// Once the entry is gone, SprinkLv8's Contains check no longer blocks another clone of that
    /// prefab.
    /// </summary>
    public void XoaListSprink(int count)
    {
        listSprink.Remove(sprinkPre[count]);
    }

    /// <summary>
    /// Count 1 enables the keo clones, 2 the banhquy clones and 4 the sprinkle clones, turning on
    /// the collider and Animator of each and turning them off on the other two groups. Any other
    /// count, 3 included, freezes all three groups.
    /// </summary>
    public void ChangeBox(int count)
    {
        if (count == 1)
        {
            for (int i = 0; i < listKeoPre.Count; i++)
            {
                listKeoPre[i].GetComponent<CircleCollider2D>().enabled = true;
                listKeoPre[i].GetComponent<Animator>().enabled = true;
            }

            for (int i = 0; i < listBanhQuyPre.Count; i++)
            {
                listBanhQuyPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listBanhQuyPre[i].GetComponent<Animator>().enabled = false;
            }

            for (int i = 0; i < listSprinkPre.Count; i++)
            {
                listSprinkPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listSprinkPre[i].GetComponent<Animator>().enabled = false;
            }
        }
        else if (count == 2)
        {
            for (int i = 0; i < listKeoPre.Count; i++)
            {
                listKeoPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listKeoPre[i].GetComponent<Animator>().enabled = false;
            }

            for (int i = 0; i < listBanhQuyPre.Count; i++)
            {
                listBanhQuyPre[i].GetComponent<CircleCollider2D>().enabled = true;
                listBanhQuyPre[i].GetComponent<Animator>().enabled = true;
            }

            for (int i = 0; i < listSprinkPre.Count; i++)
            {
                listSprinkPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listSprinkPre[i].GetComponent<Animator>().enabled = false;
            }
        }
        else if (count == 4)
        {
            for (int i = 0; i < listKeoPre.Count; i++)
            {
                listKeoPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listKeoPre[i].GetComponent<Animator>().enabled = false;
            }

            for (int i = 0; i < listBanhQuyPre.Count; i++)
            {
                listBanhQuyPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listBanhQuyPre[i].GetComponent<Animator>().enabled = false;
            }

            for (int i = 0; i < listSprinkPre.Count; i++)
            {
                listSprinkPre[i].GetComponent<CircleCollider2D>().enabled = true;
                listSprinkPre[i].GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            for (int i = 0; i < listKeoPre.Count; i++)
            {
                listKeoPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listKeoPre[i].GetComponent<Animator>().enabled = false;
            }

            for (int i = 0; i < listBanhQuyPre.Count; i++)
            {
                listBanhQuyPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listBanhQuyPre[i].GetComponent<Animator>().enabled = false;
            }

            for (int i = 0; i < listSprinkPre.Count; i++)
            {
                listSprinkPre[i].GetComponent<CircleCollider2D>().enabled = false;
                listSprinkPre[i].GetComponent<Animator>().enabled = false;
            }
        }
    }
}
