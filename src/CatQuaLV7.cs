/*
 * On click, plays the catqua animation, briefly runs the Animator of level.qua at index
 * Soluongbanh.countPhache, then slides target1 to (-5, 0) and target2 to (0, 0) over one second.
 * The collider is switched off first, so the sequence runs only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatQuaLV7 : MonoBehaviour
{
    public GameObject target1, target2;
    public Level7Manager level;
    IEnumerator OnMouseDown()
    {
        level.Click();
        level.sound.Click();
        level.tayhuongdan.SetActive(false);
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<Animator>().SetTrigger("catqua");
        yield return new WaitForSeconds(1.5f);
        // countPhache is written by the Level 6 item clicked just before Level7 was loaded.
        level.qua[Soluongbanh.countPhache].GetComponent<Animator>().enabled = true;
        level.sound.SuccessOne();
        yield return new WaitForSeconds(1f);
        level.qua[Soluongbanh.countPhache].GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        level.sound.MoveBack();
        iTween.MoveTo(target1, iTween.Hash("position", new Vector3(-5, 0), "time", 1, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(target2, iTween.Hash("position", new Vector3(0, 0), "time", 1, "easetype", iTween.EaseType.linear));
    }
}
