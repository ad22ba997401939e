/*
 * Drag-and-drop handler for one item in the Level2Manager step sequence. A press lifts the item to
 * the "giua" layer, and a release away from the target tweens it back to where the press began.
 * Touching a collider tagged xepdo locks the item in place and plays a scripted sequence, then
 * hands control back to the manager through countStep and FirstStep. The check flag is the state
 * the mouse handlers and the trigger share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotMylv2 : MonoBehaviour
{
    public Level2Manager level;
    /// <summary>
    /// Set once the item reaches the target, after which dragging and releasing do nothing.
    /// </summary>
    bool check;
    public GameObject[] child;
    public GameObject bong;
    public GameObject target;
    public GameObject currentPos;
    public GameObject finishPos;
    public GameObject outPos;
    public GameObject botmy;
    void OnMouseDrag()
    {
        if (check == false)
        {
            // A z of 20 is the distance from the camera, so the item follows the pointer on that
            // plane.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);      
            Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);        
            transform.position = objPosition;
        }
    }

    void OnMouseDown()
    {
        level.sound.Click();
        level.Click();
        // Stores the pick-up point so OnMouseUp can return the item there.
        currentPos.transform.position = transform.position;
        GetComponent<Animator>().enabled = false;
        level.checkHuongDan = true;
        bong.SetActive(false);
        // The target collider is live only while dragging, so the trigger can fire only during an
        // active drag.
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
            // Both colliders stay off for the 0.3 s return tween, so the item cannot hit the
            // target on its way back.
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
            // Setting check first stops OnMouseUp from sending the item back if the button is
            // released during the sequence.
            check = true;
            GetComponent<CircleCollider2D>().enabled = false;
            target.GetComponent<CircleCollider2D>().enabled = false;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", finishPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1);
            // child needs at least four elements for this index; botmy is squashed to half height
            // between the two "thia" plays.
            child[3].GetComponent<Animator>().SetTrigger("thia");
            yield return new WaitForSeconds(1.5f);
            iTween.ScaleTo(botmy, iTween.Hash("scale", new Vector3(1f, 0.5f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));            
            yield return new WaitForSeconds(1);
            child[3].GetComponent<Animator>().SetTrigger("thia");
            yield return new WaitForSeconds(1.5f);
            iTween.ScaleTo(botmy, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1);            
            level.sound.KhenLamDung();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", outPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // The waits add up to 1 + 1.5 + 1 + 1.5 + 1 = 6 s before praise. Incrementing before
            // FirstStep makes the manager unlock the next dovat entry one second later.
            level.countStep++;
            StartCoroutine(level.FirstStep());
        }
    }
}
