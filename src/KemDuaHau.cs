/*
 * Click handler for a Level 6 item tied to Soluongbanh.checkDuaHau. If the flag is off, it
 * disables every binh collider and loads Level7. If it is on, it runs a timed sequence: move to
 * actionPos, drain kieukem[2], show one kem sprite, return, then clear the flag so the next click
 * loads Level7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KemDuaHau : MonoBehaviour
{
    /// <summary>
    /// Index of the sprite to show in whichever kem array the active checkKieu flag selects. It is
    /// also stored in the matching countKem field.
    /// </summary>
    public int count;
    public int countPhache;
    public GameObject currentPos;
    public GameObject actionPos;
    public GameObject parent1;
    public GameObject parent2;
    public Level6Manager level;
    IEnumerator OnMouseDown()
    {
        level.tayhuongdan.SetActive(false);
        // Level6Manager.Start reads randomKem to place tayhuongdan over binh at this index.
        // CatQuaLV7 in Level7 uses countPhache to index level.qua.
        Soluongbanh.randomKem = countPhache;
        Soluongbanh.countPhache = countPhache;
        level.sound.Click();
        level.Click();
        if (Soluongbanh.checkDuaHau == false)
        {
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            SceneManager.LoadScene("Level7");
        }
        else if (Soluongbanh.checkDuaHau == true)
        {
            // Saved so that the return tween ends where the item started.
            currentPos.transform.position = transform.position;
            transform.parent = parent2.transform;
            // Switching off every binh collider stops other items from being clicked until the end
            // of the sequence.
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            iTween.MoveTo(this.gameObject, iTween.Hash("position", actionPos.transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            GetComponent<Animator>().SetTrigger("dokem");
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(DoKem());
            yield return new WaitForSeconds(0.5f);
            GameObject eff = Instantiate(level.effect, level.kem1[0].transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            // Index 0 is left as it is. The bound comes from kem1, so kem2 to kem4 must be at
            // least as long as kem1.
            for (int i = 1; i < level.kem1.Length; i++)
            {
                level.kem1[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem2[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem3[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem4[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            // Only the first true checkKieu flag counts. For example, with checkKieu2 true and
            // count 3, countKem2 becomes 3 and kem2[3] is shown.
            if (Soluongbanh.checkKieu1)
            {
                Soluongbanh.countKem1 = count;
                level.kem1[Soluongbanh.countKem1].GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (Soluongbanh.checkKieu2)
            {
                Soluongbanh.countKem2 = count;
                level.kem2[Soluongbanh.countKem2].GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (Soluongbanh.checkKieu3)
            {
                Soluongbanh.countKem3 = count;
                level.kem3[Soluongbanh.countKem3].GetComponent<SpriteRenderer>().enabled = true;
            }
            else if (Soluongbanh.checkKieu4)
            {
                Soluongbanh.countKem4 = count;
                level.kem4[Soluongbanh.countKem4].GetComponent<SpriteRenderer>().enabled = true;
            }
            // Timeline: arrival and dokem at 1 s, drain from 1.5 s, effect at 2 s, return from 3.5
            // s and reparent at 4.5 s.
            yield return new WaitForSeconds(1.5f);
            level.sound.MoveBack();
            iTween.MoveTo(this.gameObject, iTween.Hash("position", currentPos.transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            transform.parent = parent1.transform;
            Soluongbanh.checkDuaHau = false;
            level.next.GetComponent<Animator>().enabled = true;
            for (int i = 0; i < level.binh.Length; i++)
            {
                level.binh[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Subtracts deltaTime from the fill on each step, so it empties in about one second. Image
    /// clamps fillAmount at 0, and the coroutine restarts itself.
    /// </summary>
    IEnumerator DoKem()
    {
        level.kieukem[2].fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoKem());
    }
}
