/*
 * A click on this object runs a timed coroutine sequence that depends on the static
 * Soluongbanh.checkDautay flag and on the Level6Manager referenced by level. If the flag is false,
 * the click writes countPhache to Soluongbanh and switches to Level7. If it is true, the object
 * moves to actionPos, plays "dokem", drains entry 7 of level.kieukem and replaces the visible kem
 * sprite. It then moves back under parent1 and resets the flag. The colliders of level.binh are
 * disabled during the run and re-enabled at its end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class KemDauTay : MonoBehaviour
{
    public int count;
    public int countPhache;
    public GameObject currentPos;
    public GameObject actionPos;
    public GameObject parent1, parent2;

    public Level6Manager level;
    IEnumerator OnMouseDown()
    {
        level.tayhuongdan.SetActive(false);

        Soluongbanh.randomKem = countPhache;
        Soluongbanh.countPhache = countPhache;
        level.sound.Click();
        level.Click();
        // When this branch is taken the coroutine never yields, so the scene load is the last
        // thing it does.
        if (!Soluongbanh.checkDautay)
        {
            for (int j = 0; j < level.binh.Length; j++)
            {
                level.binh[j].GetComponent<CircleCollider2D>().enabled = false;
            }
            SceneManager.LoadScene("Level7");
        }
        else if (Soluongbanh.checkDautay)
        {
            // Saving the current position first lets the return tween undo the trip to actionPos.
            currentPos.transform.position = transform.position;
            transform.parent = parent2.transform;
            for (int j = 0; j < level.binh.Length; j++)
            {
                level.binh[j].GetComponent<CircleCollider2D>().enabled = false;
            }
            iTween.MoveTo(gameObject, iTween.Hash(
                              "position", actionPos.transform.position,
                              "time", 1,
                              "easetype", iTween.EaseType.easeInOutExpo));
            yield return new WaitForSeconds(1);
            GetComponent<Animator>().SetTrigger("dokem");
            yield return new WaitForSeconds(.5f);
            StartCoroutine(DoKem());
            yield return new WaitForSeconds(0.5f);
            GameObject eff = Instantiate(level.effect, level.kem1[0].transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            // The loop bound comes from kem1 alone, so kem2, kem3 and kem4 must be at least that
            // long, and index 0 is never hidden.
            for (int i = 1; i < level.kem1.Length; i++)
            {
                level.kem1[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem2[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem3[i].GetComponent<SpriteRenderer>().enabled = false;
                level.kem4[i].GetComponent<SpriteRenderer>().enabled = false;
            }
            // count indexes whichever kem array matches the first true checkKieu flag, so it must
            // be in range for that array.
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
            // Unlike its sibling items, this sequence plays no MoveBack sound before the return
            // tween.
            yield return new WaitForSeconds(1.5f);
            iTween.MoveTo(gameObject, iTween.Hash(
                             "position", currentPos.transform.position,
                             "time", 1,
                             "easetype", iTween.EaseType.easeInOutExpo));
            yield return new WaitForSeconds(1);
            transform.parent = parent1.transform;
            // Clearing checkDautay means the next click on this object leads to Level7.
            Soluongbanh.checkDautay = false;
            level.next.GetComponent<Animator>().enabled = true;
            for (int j = 0; j < level.binh.Length; j++)
            {
                level.binh[j].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Runs indefinitely, lowering kieukem[7].fillAmount by the last frame's duration on each pass.
    /// </summary>
    IEnumerator DoKem()
    {
        level.kieukem[7].fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DoKem());
    }
}
