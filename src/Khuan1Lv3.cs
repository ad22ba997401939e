/*
 * Drag-and-drop for one mold. Pressing it turns off every mold collider except its own so only it
 * can trigger, dragging follows the mouse, and releasing slides it back to currentPos. Touching an
 * object tagged tagString starts DongKhuon, which counts the mold on Level3Manager, plays its
 * animation and returns it. The fourth finished mold hands off to ChonBanhDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Khuan1Lv3 : MonoBehaviour
{
    public Level3Manager level;
    public int count;
    public GameObject currentPos;
    public GameObject child;
    public string tagString;
    bool check;
    private void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 _mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 _mousePos = Camera.main.ScreenToWorldPoint(_mouse);
            this.transform.position = _mousePos;
        }
    }
    private void OnMouseDown()
    {
        level.sound.Click();
        level.Click();
        // The start position is saved on press so that both a plain release and DongKhuon return
        // the mold to the same spot.
        currentPos.transform.position = this.transform.position;
        level.tayhuongdan.SetActive(false);
        child.GetComponent<SpriteRenderer>().sortingLayerName = "giua";   
        for (int i = 0; i < level.khuonbanh.Length; i++)
        {
            level.khuonbanh[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        GetComponent<CircleCollider2D>().enabled = true;
    }
    private IEnumerator OnMouseUp()
    {
        if (!check)
        {
            level.sound.MoveBack();
            iTween.MoveTo(this.gameObject, currentPos.transform.position, 0.3f);
            yield return new WaitForSeconds(0.3f);
            for (int i = 0; i < level.khuonbanh.Length; i++)
            {
                level.khuonbanh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
            child.GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == tagString)
        {
            // check stays true until DongKhuon has moved the mold back, so OnMouseDrag and
            // OnMouseUp leave its movement to the coroutine.
            check = true;
            StartCoroutine(DongKhuon());
        }
    }
    IEnumerator DongKhuon()
    {
        level.countKhuon += 1;
        // Soluong(count) adds one to the Soluongbanh counter chosen by count; for example, count 2
        // raises kieu3.
        level.Soluong(count);
        this.GetComponent<CircleCollider2D>().enabled = false;
        GetComponentInChildren<Animator>().SetTrigger("dongkhuon");
        yield return new WaitForSeconds(1f);
        level.sound.MoveBack();
        iTween.MoveTo(this.gameObject, currentPos.transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        check = false;
        // After the fourth mold the colliders stay off, so no mold can be picked again before
        // ChonBanhDone.
        if (level.countKhuon < 4)
        {
            for (int i = 0; i < level.khuonbanh.Length; i++)
            {
                level.khuonbanh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
            child.GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        }
        else if (level.countKhuon == 4)
        {
            StartCoroutine(level.ChonBanhDone());
        }
    }
}
