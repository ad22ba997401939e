/*
 * Drag-and-drop handler for the water cup in the Level2Manager step sequence. A press lifts it to
 * the "giua" layer, and a drop away from the target tweens it back. Entering a collider tagged
 * xepdo locks it at finishPos, plays "rotnuoc" and fades in the nuoc sprite. It then praises,
 * leaves through outPos and advances level.countStep. The check flag keeps the drag and return
 * handlers inactive once the cup is locked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CocNuocLv2 : MonoBehaviour
{
    public Level2Manager level;
    bool check;
    public GameObject bong;
    public GameObject target;
    public GameObject currentPos;
    public GameObject finishPos;
    public GameObject outPos;
    public GameObject nuoc;
    void OnMouseDrag()
    {
        if (check == false)
        {
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);      
            Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);        
            transform.position = objPosition;
        }
    }

    void OnMouseDown()
    {
        level.sound.Click();
        level.Click();
        // The point saved here is where OnMouseUp returns the cup.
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
            // Colliders stay off during the 0.3 s return, so the cup cannot hit the target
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
            // Set before the waits so a release during the sequence does not trigger the return
            // path.
            check = true;
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", finishPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            // The animator was disabled on press; it is re-enabled here so the pour trigger can
            // play.
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("rotnuoc");
            StartCoroutine(DoNuoc());
            yield return new WaitForSeconds(2);
            // The pour runs for 2 s, then the animator stops and praise follows half a second
            // later.
            GetComponent<Animator>().enabled = false;
            yield return new WaitForSeconds(0.5f);
            level.sound.KhenLamDung();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }

    /// <summary>
    /// Raises nuoc's alpha by deltaTime/2 each pass and restarts itself about a frame later, so
    /// alpha grows by roughly 0.5 per second. From 0 it reaches 1 in about two seconds, and the
    /// loop has no exit condition of its own.
    /// </summary>
    IEnumerator DoNuoc()
    {
        nuoc.GetComponent<SpriteRenderer>().color += new Color(0f, 0f, 0f, Time.deltaTime / 2f);
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoNuoc());
    }
}
