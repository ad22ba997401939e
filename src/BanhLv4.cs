/*
 * Lets the player drag a cake onto the tray and, once four cakes are placed, runs the baking
 * sequence through the Level4Manager found at Start. A press moves the cake to the "giua" sorting
 * layer and a drag makes it follow the mouse. A release without a placement slides it back to its
 * parent and returns it to "duoi". Entering an object tagged "xepdo" locks the cake into the
 * chaobanh slot picked by level.countKhay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BanhLv4 : MonoBehaviour
{
    bool check;
    Level4Manager level;
    private void Start()
    {
        level = FindObjectOfType<Level4Manager>();
    }
    private void OnMouseDrag()
    {
        if (!check)
        {
            // A z of 20 is the distance in front of the camera where ScreenToWorldPoint puts the
            // point, so the cake moves on a fixed plane.
            Vector3 _mouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 _mousePos = Camera.main.ScreenToWorldPoint(_mouse);
            this.transform.position = _mousePos;
        }
    }
    private void OnMouseDown()
    {
        level.sound.Click();
        level.Click();
        GetComponent<SpriteRenderer>().sortingLayerName = "giua";
        level.checkHuongDan = true;
    }
    private IEnumerator OnMouseUp()
    {
        // A placed cake stays where the trigger put it instead of sliding back.
        if (!check)
        {
            level.sound.MoveBack();
            iTween.MoveTo(this.gameObject, this.transform.parent.position, 0.3f);
            yield return new WaitForSeconds(0.3f);
            GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
        }
    }
    private IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            level.sound.KhenLamDung();
            check = true;
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().sortingLayerName = "duoi";
            // The slot index is read before the increment. The first cake goes to chaobanh[0], and
            // the fourth goes to chaobanh[3], which makes countKhay 4 and starts the bake below.
            this.transform.position = level.chaobanh[level.countKhay].transform.position;
            this.transform.localScale = level.chaobanh[level.countKhay].transform.localScale;
            this.transform.parent = null;
            level.countKhay++;
            if(level.countKhay == 4)
            {
                level.chaobanh[4].GetComponent<CircleCollider2D>().enabled = false;
                iTween.MoveTo(level.khay[0], level.khay[2].transform.position, 0.3f);
                yield return new WaitForSeconds(0.3f);
                level.chaobanh[5].SetActive(true);
                StartCoroutine(NuongBanh());
                // Marker nhietdo[0] moves linearly to nhietdo[2] over 6 seconds. After that wait,
                // the blink trigger fires and a 10-second move toward nhietdo[3] begins.
                iTween.MoveTo(level.nhietdo[0], iTween.Hash("position", level.nhietdo[2].transform.position, "time", 6, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(6f);
                level.nhietdo[6].GetComponent<Animator>().SetTrigger("nhapnhay");
                iTween.MoveTo(level.nhietdo[0], iTween.Hash("position", level.nhietdo[3].transform.position, "time", 10, "easetype", iTween.EaseType.linear));
                level.nhietdo[4].SetActive(true);
                level.nhietdo[5].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    IEnumerator NuongBanh()
    {
        for (int i = 0; i < 4; i++)
        {
            // Each pass lowers the listBanhSong alpha and raises the listBanhNuong alpha by a
            // fifth of the frame time, then restarts itself. With a frame time of 0.02 s, each
            // step shifts alpha by 0.004.
            level.listBanhSong[i].GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime / 5);
            level.listBanhNuong[i].GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, Time.deltaTime / 5);
        }
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(NuongBanh());
    }
}
