/*
 * Runs one draggable item in a fixed sequence. A press records its position in currentPos, raises
 * it and its child sprites to the giua sorting layer and arms the target collider; a drag follows
 * the pointer; a release short of the target tweens it back. Touching a collider tagged xepdo
 * locks the item, plays doduong at finishPos, fades in duong, sends it to outPos and has the
 * manager unlock the next item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class DuongLv7 : MonoBehaviour
{
    public Level7Manager level;
    /// <summary>
    /// Set on reaching the target; from then on drag and release are ignored.
    /// </summary>
    bool check;
    public GameObject[] child;
    public GameObject bong;
    public GameObject target;
    public GameObject currentPos;
    public GameObject finishPos;
    public GameObject outPos;
    public GameObject duong;


    void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }

    void OnMouseDown()
    {
        level.Click();
        level.sound.Click();
        currentPos.transform.position = transform.position;
        GetComponent<Animator>().enabled = false;
        bong.SetActive(false);
        target.GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        for (int i = 0; i < child.Length; i++)
        {
            child[i].GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        }

    }

    /// <summary>
    /// During the 0.3 s return both colliders are off, so the item cannot trigger the target on the
    /// way back; only the next press re-arms the target.
    /// </summary>
    IEnumerator OnMouseUp()
    {
        if (!check)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(gameObject, currentPos.transform.position, 0.3f);
            yield return new WaitForSeconds(0.3f);
            GetComponent<CircleCollider2D>().enabled = true;
            GetComponent<Animator>().enabled = true;
            bong.SetActive(true);
            GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
            for (int i = 0; i < child.Length; i++)
            {
                child[i].GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
            }
        }
    }
    IEnumerator OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "xepdo")
        {
            check = true;
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(gameObject, iTween.Hash("position", finishPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // The 1 s wait outlasts the 0.5 s glide, so the animation starts at finishPos.
            yield return new WaitForSeconds(1f);
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("doduong");
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(DoNuoc());
            yield return new WaitForSeconds(3f);
            iTween.MoveTo(gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // countStep must rise before FirstStep reads it to pick dovat[countStep].
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }
    /// <summary>
    /// Each pass adds Time.deltaTime / 2 to alpha and starts a new pass, e.g. at 60 fps about
    /// 0.0083 per frame, so alpha goes from zero to one in roughly 2 s.
    /// </summary>
    IEnumerator DoNuoc()
    {
        duong.GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, Time.deltaTime / 2);
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoNuoc());
    }
}
