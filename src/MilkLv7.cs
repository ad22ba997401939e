/*
 * Runs a second draggable item with the same press, drag and return behaviour, but without click
 * feedback or child sprites. When it meets a collider tagged xepdo it locks, glides to finishPos,
 * plays rotnuoc while fading in nuoc, stops its animator two seconds later and leaves for outPos,
 * then advances the manager's step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MilkLv7 : MonoBehaviour
{
    public Level7Manager level;
    /// <summary>
    /// Set on reaching the target; drag and release handling stop from then on.
    /// </summary>
    bool check;
    public GameObject bong;
    public GameObject target;
    public GameObject currentPos;
    public GameObject finishPos;
    public GameObject outPos;
    public GameObject nuoc;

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
        currentPos.transform.position = transform.position;
        GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        target.GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Animator>().enabled = false;
        bong.SetActive(false);
    }

    /// <summary>
    /// Unity runs this as a coroutine; the item's collider stays off during the 0.3 s tween back,
    /// and the target stays disarmed until the next press.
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
            // Waits past the 0.5 s glide so pouring starts at finishPos.
            yield return new WaitForSeconds(1f);
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("rotnuoc");
            StartCoroutine(DoNuoc());
            yield return new WaitForSeconds(2f);
            // Turning the animator off holds the current pose for the 0.5 s before leaving, while
            // the fade keeps running.
            GetComponent<Animator>().enabled = false;
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Raised before FirstStep, which reads countStep to choose the next item.
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }
    /// <summary>
    /// Adds Time.deltaTime / 2 to alpha each pass, e.g. at 60 fps about 0.0083 per frame, so a zero
    /// alpha reaches one in about 2 s.
    /// </summary>
    IEnumerator DoNuoc()
    {
        nuoc.GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, Time.deltaTime / 2);
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoNuoc());
    }

}
