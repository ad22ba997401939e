/*
 * Lets a chosen cake be dragged into the tray once ChonBanhDone enables this script. A press saves
 * the start position, leaves only its own collider active among listBanh, shows the khuon sprite
 * and turns on the tray's BoxCollider2D. A release without a placement reverses that. Entering an
 * object tagged "xepdo" snaps the cake to khayPos[countKhay] and disables this script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XepBanhLv3 : MonoBehaviour
{
    bool check;
    public GameObject currentPos;
    public GameObject khuon;
    public Level3Manager level;
    private void OnMouseDrag()
    {
        // The enabled checks keep these handlers idle until ChonBanhDone turns the script on, and
        // again after the cake is placed.
        if (this.enabled)
        {
            if (!check)
            {
                Vector3 _mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
                Vector3 _mousePos = Camera.main.ScreenToWorldPoint(_mouse);
                this.transform.position = _mousePos;
            }
        }
    }
    private void OnMouseDown()
    {
        if (this.enabled)
        {
            level.sound.Click();
            level.Click();
            currentPos.transform.position = this.transform.position;
            GetComponent<SpriteRenderer>().sortingLayerName = "giua";
            for (int i = 0; i < level.listBanh.Count; i++)
            {
                level.listBanh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            GetComponent<CircleCollider2D>().enabled = true;
            khuon.GetComponent<SpriteRenderer>().enabled = true;
            level.khay[0].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    private IEnumerator OnMouseUp()
    {
        if (this.enabled && !check)
        {
            // Both its own collider and the tray's go off first, so the slide back cannot set off
            // a placement.
            GetComponent<CircleCollider2D>().enabled = false;
            level.khay[0].GetComponent<BoxCollider2D>().enabled = false;
            iTween.MoveTo(this.gameObject, currentPos.transform.position, 0.3f);
            yield return new WaitForSeconds(0.3f);
            GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
            for (int i = 0; i < level.listBanh.Count; i++)
            {
                level.listBanh[i].GetComponent<CircleCollider2D>().enabled = true;
            };
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Trigger messages reach a disabled script too, so a placed cake whose collider comes back
        // on inside the tray must not take another slot.
        if (this.enabled && other.tag == "xepdo")
        {
            check = true;
            GameObject particle = Instantiate(level.effect, khuon.transform.position, Quaternion.identity);
            Destroy(particle, 2f);
            // The slot is read before countKhay grows, so the first cake lands on khayPos[0] and
            // the second on khayPos[1].
            this.transform.position = level.khayPos[level.countKhay].transform.position;
            for (int i = 0; i < level.listBanh.Count; i++)
            {
                // Re-enabling every listBanh collider lets the remaining cakes be picked up again.
                level.listBanh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
            level.countKhay++;
            GetComponent<XepBanhLv3>().enabled = false;
        }
    }
}
