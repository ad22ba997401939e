/*
 * Drag-and-drop object: until placed it follows the pointer, and when released it tweens back to
 * where the drag began. Touching a collider tagged xepdo locks it in place, plays the rotnuoc pour
 * while fading in nuoc, sends it to outPos and advances level.countStep. The check field is the
 * lock that the drag, release and trigger handlers share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CocnuocLv7 : MonoBehaviour
{
    public Level7Manager level;
    /// <summary>
    /// Set on contact with xepdo and not cleared in this class; once true it blocks dragging and
    /// the return on release.
    /// </summary>
    bool check;
    public GameObject bong, target;
    public GameObject currentPos, finishPos, outPos;
    public GameObject nuoc;
    void OnMouseDrag()
    {
        if (check == false)
        {
            // Depth 20 converts the pointer to a world point 20 units in front of the camera.
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 pos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = pos;
        }
    }
    void OnMouseDown()
    {
        level.Click();
        level.sound.Click();
        // Records the pickup spot so that OnMouseUp can tween back to it.
        currentPos.transform.position = transform.position;
        GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        target.GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Animator>().enabled = false;
        bong.SetActive(false);
    }
    IEnumerator OnMouseUp()
    {
        if(check == false)
        {
            level.sound.MoveBack();
            // The collider stays off during the 0.3 s return, so the object can't be grabbed
            // mid-tween.
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, currentPos.transform.position, 0.3f);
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
            iTween.MoveTo(this.gameObject, iTween.Hash("position", finishPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Timeline from contact: a 0.5 s move to finishPos, rotnuoc at 1 s, Animator off at 3
            // s and the move to outPos at 3.5 s.
            yield return new WaitForSeconds(1f);
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("rotnuoc");
            StartCoroutine(DoNuoc());
            yield return new WaitForSeconds(2f);
            GetComponent<Animator>().enabled = false;
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }
    IEnumerator DoNuoc()
    {
        // Adds deltaTime/2 to alpha on each step, so at a steady frame rate alpha rises by about
        // 0.5 per second. The coroutine then restarts itself.
        nuoc.GetComponent<SpriteRenderer>().color += new Color(0f, 0f, 0f, Time.deltaTime / 2f);
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoNuoc());
    }
}
