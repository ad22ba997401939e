/*
 * Drag-and-drop handler for the sugar item in the Level2Manager step sequence. A press lifts it
 * and its child sprites to the "giua" layer and hides the guide hand, and a drop away from the
 * target tweens everything back to the "duoi" layer. Entering a collider tagged xepdo locks it at
 * finishPos, plays "doduong" and fades in the duong sprite. It then praises, moves out and
 * advances level.countStep for the next item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DuongLv2 : MonoBehaviour
{
    public Level2Manager level;
    /// <summary>
    /// Becomes true on reaching the target and is never cleared here, so the item can be placed
    /// only once.
    /// </summary>
    bool check;
    public GameObject[] child;
    public GameObject bong;
    public GameObject target;
    public GameObject currentPos;
    public GameObject finishPos;
    public GameObject outPos;
    /// <summary>
    /// The sprite whose alpha DoNuoc raises after the pour animation starts.
    /// </summary>
    public GameObject duong;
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
        currentPos.transform.position = transform.position;
        GetComponent<Animator>().enabled = false;
        // The manager's Update hides tayhuongdan while this flag is true.
        level.checkHuongDan = true;
        bong.SetActive(false);
        target.GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        // Child sprites change layer with the parent so the whole item draws above or below the
        // others together.
        for(int i = 0; i < child.Length; i++)
        {
            child[i].GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        }
    }

    IEnumerator OnMouseUp()
    {
        if(check == false)
        {
            level.sound.MoveBack();
            // Colliders are off for the 0.3 s return tween, so the item cannot trigger the target
            // while moving back.
            GetComponent<CircleCollider2D>().enabled = false;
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
            // Setting check before any wait keeps OnMouseUp from sending the item back
            // mid-sequence.
            check = true;
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, iTween.Hash("position", finishPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().SetTrigger("doduong");
            // The fade starts 1.5 s into "doduong" and gets 3 s before praise, enough for roughly
            // 1.5 of alpha at 0.5 per second.
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(DoNuoc());
            yield return new WaitForSeconds(3);
            level.sound.KhenLamDung();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // countStep rises before FirstStep, so the manager unlocks the following dovat entry.
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }

    /// <summary>
    /// Adds deltaTime/2 to duong's alpha each pass and restarts itself after about one frame, with
    /// no exit condition of its own.
    /// </summary>
    IEnumerator DoNuoc()
    {
        duong.GetComponent<SpriteRenderer>().color += new Color(0f, 0f, 0f, Time.deltaTime / 2f);
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoNuoc());
    }
}
