/*
 * Runs the level-select screen. Start reads the saved unlock and last-played values from
 * PlayerPrefs. FirstStart brightens the unlocked levels and places the hand on the last-played
 * one. The Intro coroutine then plays an intro panel before sliding in the level menu and enabling
 * clicks on unlocked levels. Pressing skip calls Skip, whose SkipWait coroutine sets checkSkip so
 * Intro stops at its next check, and runs the same transition faster. Unlocks form a chain: a
 * level counts only when its own key holds its number and every earlier level counts too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectManager : MonoBehaviour {

    /// <summary>
    /// Level buttons in play order; index k holds level k + 1, and each needs a SpriteRenderer, an
    /// Animator and a BoxCollider2D. FirstStart and the collider chains reach indices 0 to 9, so
    /// both arrays need at least ten entries once those levels are unlocked.
    /// </summary>
    public GameObject[] level;
    /// <summary>
    /// Number sprites paired by index with level; each gets the same tint as its button.
    /// </summary>
    public GameObject[] numberLevel;

    /// <summary>
    /// Panels moved by iTween in Intro and SkipWait: intro leaves upward, skip drops below the
    /// screen, and selectIntro slides in as the level menu.
    /// </summary>
    public GameObject intro;
    public GameObject background;
    public GameObject skip;
    public GameObject selectIntro;
    /// <summary>
    /// Hidden while the intro starts, and shown once the intro has run two seconds or the skip has
    /// been pressed.
    /// </summary>
    public GameObject setting;
    /// <summary>
    /// Only one of these two icons is active, chosen from SoundManager.checkSoundOff in Start.
    /// </summary>
    public GameObject soundOff;
    public GameObject soundOn;

    /// <summary>
    /// Tint applied to unlocked levels and their numbers.
    /// </summary>
    public Color colorBright;
    public Color colorBlack;

    /// <summary>
    /// Set by SkipWait and read by Intro between its waits, so Intro stops once a skip has taken
    /// over the transition.
    /// </summary>
    bool checkSkip = false;

    /// <summary>
    /// Moved onto the last-played level's position in FirstStart.
    /// </summary>
    public GameObject tayhuongdan;

    /// <summary>
    /// Level number stored under the nowplay key by SelectLevel when a level is chosen; 0 when
    /// nothing has been stored yet.
    /// </summary>
    int nowplay;

    /// <summary>
    /// Unlock markers: level k counts as unlocked when its value equals k. Missing keys read as 0,
    /// so those levels stay locked.
    /// </summary>
    int level1;
    int level2;
    int level3;
    int level4;
    int level5;
    int level6;
    int level7;
    int level8;
    int level9;
    int level10;

    public GameObject phaohoa;
    /// <summary>
    /// Copy of SoundManager.checkSoundOff taken in Start.
    /// </summary>
    public bool checkSound;

    // Use this for initialization
    void Start ()
    {
        // The banner stays hidden on this screen.
        MyAdsManager.HideBanner();
        if (SoundManager.checkSoundOff == true)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        else if (SoundManager.checkSoundOff == false)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }

        // Level 1 is written as unlocked every time, so it is open even on a first run and the
        // unlock chain always has a start.
        PlayerPrefs.SetInt("level1", 1);

        // All values are loaded before FirstStart and Intro, which only read these fields.
        level1 = PlayerPrefs.GetInt("level1");
        level2 = PlayerPrefs.GetInt("level2");
        level3 = PlayerPrefs.GetInt("level3");
        level4 = PlayerPrefs.GetInt("level4");
        level5 = PlayerPrefs.GetInt("level5");
        level6 = PlayerPrefs.GetInt("level6");
        level7 = PlayerPrefs.GetInt("level7");
        level8 = PlayerPrefs.GetInt("level8");
        level9 = PlayerPrefs.GetInt("level9");
        level10 = PlayerPrefs.GetInt("level10");
        nowplay = PlayerPrefs.GetInt("nowplay");

        checkSound = SoundManager.checkSoundOff;
        // FirstStart runs synchronously before the coroutine starts, so the tints and hand
        // position are set before Intro begins moving panels.
        FirstStart();
        StartCoroutine(Intro());

    }

    void FirstStart()
    {
        // When this holds, the hand goes to the first level; any matching nowplay check below then
        // overrides that position.
        if ((nowplay != 2) || (nowplay != 3) || (nowplay != 4) || (nowplay != 5) || (nowplay != 6) || (nowplay != 7) || (nowplay != 8) || (nowplay != 9) || (nowplay != 10))
        {
            tayhuongdan.transform.position = level[0].transform.position;
        }

        // Each nested block handles one level and is reached only if all earlier levels are
        // unlocked. For example, level1 = 1, level2 = 2, level3 = 0 and level4 = 4 brighten levels
        // 1 and 2 only; level 4 stays untinted because the chain stops at level 3.
        if (level1 == 1)
        {
            level[0].GetComponent<SpriteRenderer>().color = colorBright;
            numberLevel[0].GetComponent<SpriteRenderer>().color = colorBright;
            // The last-played level gets the hand and its Animator turned on. SelectLevel turns
            // that Animator off when a level is clicked.
            if (nowplay == 1)
            {
                tayhuongdan.transform.position = level[0].transform.position;
                level[0].GetComponent<Animator>().enabled = true;
            }

            // Level 2 needs exactly the value 2, not just any nonzero value, so a different stored
            // value leaves it and every later level locked.
            if(level2 == 2)
            {
                level[1].GetComponent<SpriteRenderer>().color = colorBright;
                numberLevel[1].GetComponent<SpriteRenderer>().color = colorBright;
                if (nowplay == 2)
                {
                    tayhuongdan.transform.position = level[1].transform.position;
                    level[1].GetComponent<Animator>().enabled = true;
                }

                if (level3 == 3)
                {
                    level[2].GetComponent<SpriteRenderer>().color = colorBright;
                    numberLevel[2].GetComponent<SpriteRenderer>().color = colorBright;
                    if (nowplay == 3)
                    {
                        tayhuongdan.transform.position = level[2].transform.position;
                        level[2].GetComponent<Animator>().enabled = true;
                    }

                    if (level4 == 4)
                    {
                        level[3].GetComponent<SpriteRenderer>().color = colorBright;
                        numberLevel[3].GetComponent<SpriteRenderer>().color = colorBright;
                        if (nowplay == 4)
                        {
                            tayhuongdan.transform.position = level[3].transform.position;
                            level[3].GetComponent<Animator>().enabled = true;
                        }

                        if (level5 == 5)
                        {
                            level[4].GetComponent<SpriteRenderer>().color = colorBright;
                            numberLevel[4].GetComponent<SpriteRenderer>().color = colorBright;
                            if (nowplay == 5)
                            {
                                tayhuongdan.transform.position = level[4].transform.position;
                                level[4].GetComponent<Animator>().enabled = true;
                            }

                            if (level6 == 6)
                            {
                                level[5].GetComponent<SpriteRenderer>().color = colorBright;
                                numberLevel[5].GetComponent<SpriteRenderer>().color = colorBright;
                                if (nowplay == 6)
                                {
                                    tayhuongdan.transform.position = level[5].transform.position;
                                    level[5].GetComponent<Animator>().enabled = true;
                                }

                                if (level7 == 7)
                                {
                                    level[6].GetComponent<SpriteRenderer>().color = colorBright;
                                    numberLevel[6].GetComponent<SpriteRenderer>().color = colorBright;
                                    if (nowplay == 7)
                                    {
                                        tayhuongdan.transform.position = level[6].transform.position;
                                        level[6].GetComponent<Animator>().enabled = true;
                                    }

                                    if (level8 == 8)
                                    {
                                        level[7].GetComponent<SpriteRenderer>().color = colorBright;
                                        numberLevel[7].GetComponent<SpriteRenderer>().color = colorBright;
                                        if (nowplay == 8)
                                        {
                                            tayhuongdan.transform.position = level[7].transform.position;
                                            level[7].GetComponent<Animator>().enabled = true;
                                        }

                                        if (level9 == 9)
                                        {
                                            level[8].GetComponent<SpriteRenderer>().color = colorBright;
                                            numberLevel[8].GetComponent<SpriteRenderer>().color = colorBright;
                                            if (nowplay == 9)
                                            {
                                                tayhuongdan.transform.position = level[8].transform.position;
                                                level[8].GetComponent<Animator>().enabled = true;
                                            }

                                            // The innermost block covers the tenth and last level.
                                            if (level10 == 10)
                                            {
                                                level[9].GetComponent<SpriteRenderer>().color = colorBright;
                                                numberLevel[9].GetComponent<SpriteRenderer>().color = colorBright;
                                                // If nowplay names a locked level, or one past a gap
                                                // in the chain, none of these blocks match and the
                                                // hand keeps its earlier position.
                                                if (nowplay == 10)
                                                {
                                                    tayhuongdan.transform.position = level[9].transform.position;
                                                    level[9].GetComponent<Animator>().enabled = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the full intro, then opens the level menu. When not skipped, the panels bounce in over
    /// 2 s and settings appear at 2 s. The intro closes at 44 s (2 + 14 + 14 + 14). The menu starts
    /// sliding in at 44.5 s, and clicks are enabled at 45.5 s.
    /// </summary>
    IEnumerator Intro()
    {
        
        // Settings stay hidden while the intro bounces in.
        setting.SetActive(false);
        background.SetActive(true);
        // iTween moves to an absolute world position over the given time; the 2 s here matches the
        // wait below.
        iTween.MoveTo(intro.gameObject, iTween.Hash("position", new Vector3(0, 0.6f), "time", 2f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(skip.gameObject, iTween.Hash("position", new Vector3(0.11f, -4), "time", 2f, "easetype", iTween.EaseType.easeOutBounce));

        yield return new WaitForSeconds(2);

        // checkSkip is checked after each of the first three waits. Once SkipWait has set it, this
        // coroutine ends and leaves the menu to SkipWait.
        if (checkSkip == false)
        {
            setting.SetActive(true);

            yield return new WaitForSeconds(14);

            if (checkSkip == false)
            {
                yield return new WaitForSeconds(14);

                if (checkSkip == false)
                {
                    yield return new WaitForSeconds(14);

                    // The background is hidden as the intro panel leaves upward and the skip
                    // button drops below the screen.
                    background.SetActive(false);
                    iTween.MoveTo(intro.gameObject, iTween.Hash("position", new Vector3(0, 10f), "time", 1f, "easetype", iTween.EaseType.linear));
                    iTween.MoveTo(skip.gameObject, iTween.Hash("position", new Vector3(0.11f, -6), "time", 1f, "easetype", iTween.EaseType.linear));

                    // Half a second in, the menu starts sliding in while the outgoing panels are
                    // still moving.
                    yield return new WaitForSeconds(0.5f);
                    iTween.MoveTo(selectIntro.gameObject, iTween.Hash("position", new Vector3(0, -4.53f), "time", 1f, "easetype", iTween.EaseType.linear));

                    // Waits out the 1 s menu slide so colliders are enabled only after the menu
                    // has arrived.
                    yield return new WaitForSeconds(1f);

                    // Same unlock chain as FirstStart: colliders turn on for level 1 and each
                    // following level up to the first locked one, so locked levels and those past
                    // a gap can't be clicked.
                    if (level1 == 1)
                    {
                        level[0].GetComponent<BoxCollider2D>().enabled = true;

                        if (level2 == 2)
                        {
                            level[1].GetComponent<BoxCollider2D>().enabled = true;


                            if (level3 == 3)
                            {
                                level[2].GetComponent<BoxCollider2D>().enabled = true;

                                if (level4 == 4)
                                {
                                    level[3].GetComponent<BoxCollider2D>().enabled = true;

                                    if (level5 == 5)
                                    {
                                        level[4].GetComponent<BoxCollider2D>().enabled = true;

                                        if (level6 == 6)
                                        {
                                            level[5].GetComponent<BoxCollider2D>().enabled = true;

                                            if (level7 == 7)
                                            {
                                                level[6].GetComponent<BoxCollider2D>().enabled = true;

                                                if (level8 == 8)
                                                {
                                                    level[7].GetComponent<BoxCollider2D>().enabled = true;

                                                    if (level9 == 9)
                                                    {
                                                        level[8].GetComponent<BoxCollider2D>().enabled = true;

                                                        if (level10 == 10)
                                                        {
                                                            level[9].GetComponent<BoxCollider2D>().enabled = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }


                }
            }
        }

    }

    /// <summary>
    /// Faster version of the intro's exit, run when the skip button is clicked.
    /// </summary>
    IEnumerator SkipWait()
    {
        // Set first, before any wait, so Intro sees it at its next check.
        checkSkip = true;

        // Settings appear at once in case the skip came within the first two seconds, before Intro
        // had shown them.
        setting.SetActive(true);
        background.SetActive(false);
        // Same targets as the normal exit but with 0.5 s tweens, so the menu is clickable 1 s
        // after the skip.
        iTween.MoveTo(intro.gameObject, iTween.Hash("position", new Vector3(0, 10f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(skip.gameObject, iTween.Hash("position", new Vector3(0.11f, -6), "time", 0.5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(selectIntro.gameObject, iTween.Hash("position", new Vector3(0, -4.53f), "time", 0.5f, "easetype", iTween.EaseType.linear));

        // Waits for the menu slide to finish before enabling clicks.
        yield return new WaitForSeconds(0.5f);

        // Unlock chain repeated from Intro: colliders are enabled up to the first locked level.
        if (level1 == 1)
        {
            level[0].GetComponent<BoxCollider2D>().enabled = true;

            if (level2 == 2)
            {
                level[1].GetComponent<BoxCollider2D>().enabled = true;


                if (level3 == 3)
                {
                    level[2].GetComponent<BoxCollider2D>().enabled = true;

                    if (level4 == 4)
                    {
                        level[3].GetComponent<BoxCollider2D>().enabled = true;

                        if (level5 == 5)
                        {
                            level[4].GetComponent<BoxCollider2D>().enabled = true;

                            if (level6 == 6)
                            {
                                level[5].GetComponent<BoxCollider2D>().enabled = true;

                                if (level7 == 7)
                                {
                                    level[6].GetComponent<BoxCollider2D>().enabled = true;

                                    if (level8 == 8)
                                    {
                                        level[7].GetComponent<BoxCollider2D>().enabled = true;

                                        if (level9 == 9)
                                        {
                                            level[8].GetComponent<BoxCollider2D>().enabled = true;

                                            if (level10 == 10)
                                            {
                                                level[9].GetComponent<BoxCollider2D>().enabled = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
    }


    /// <summary>
    /// Entry point for the Skip component's click. Each call starts a new SkipWait and replays its
    /// moves.
    /// </summary>
    public void Skip()
    {
        StartCoroutine(SkipWait());
    }
}
