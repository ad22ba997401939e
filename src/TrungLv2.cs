/*
 * Drag-and-drop handler for the egg item in the Level2Manager step sequence. A press lifts it and
 * its child sprites to the "giua" layer and hides the guide hand, and a drop away from the target
 * tweens everything back. Entering a collider tagged xepdo locks it at finishPos and plays
 * "daptrung". It then starts child[3]'s animation and fades in the trung sprite, praises, moves
 * out and advances level.countStep. The check flag keeps the drag and return handlers inactive
 * once placed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TrungLv2 : MonoBehaviour
{
    public Level2Manager level;
    /// <summary>
    /// True from the moment the egg reaches the target, which locks out dragging and the return
    /// tween.
    /// </summary>
    bool check;
    public GameObject[] child;
    public GameObject bong;
    public GameObject target;
    public GameObject currentPos;
    public GameObject finishPos;
    public GameObject outPos;
    /// <summary>
    /// The sprite whose alpha DoNuoc raises once the egg is cracked.
    /// </summary>
    public GameObject trung;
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
        // Saved so a release away from the target can tween the egg back to this spot.
        currentPos.transform.position = transform.position;
        GetComponent<Animator>().enabled = false;
        level.checkHuongDan = true;
        bong.SetActive(false);
        // The target accepts the trigger only while this drag is in progress.
        target.GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        for(int i = 0; i < child.Length; i++)
        {
            child[i].GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        }
    }

    IEnumerator OnMouseUp()
    {
        if (check == false)
        {
            level.sound.MoveBack();
            GetComponent<CircleCollider2D>().enabled = false;
            // Both colliders stay off during the 0.3 s return, so the egg cannot reach the target
            // mid-tween.
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, currentPos.transform.position, 0.3f);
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
            // check is set first so releasing the button during the sequence does nothing.
            check = true;
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", finishPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("daptrung");
            yield return new WaitForSeconds(1);
            // child must have at least four elements; child[3] drops back to "duoi" and starts its
            // own animation one second into "daptrung".
            child[3].GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
            child[3].GetComponent<Animator>().enabled = true;
            StartCoroutine(DoNuoc());
            yield return new WaitForSeconds(2);
            // After 2 s of fading, the egg's animator stops before praise and the exit tween.
            GetComponent<Animator>().enabled = false;
            level.sound.KhenLamDung();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // countStep rises before FirstStep, so the manager unlocks the next dovat entry a
            // second later.
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }

    /// <summary>
    /// Adds deltaTime/2 to trung's alpha each pass and restarts itself after about one frame,
    /// gaining roughly 0.5 alpha per second with no exit condition of its own.
    /// </summary>
    IEnumerator DoNuoc()
    {
        trung.GetComponent<SpriteRenderer>().color += new Color(0f, 0f, 0f, Time.deltaTime / 2f);
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoNuoc());
    }
}
