/*
 * A release within 0.1 units on x of the press point counts as a tap: it plays feedback, enables
 * the Next animator and spawns keoPre[count] under the keo holder at unit scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class KeoLv8 : MonoBehaviour
{
    public int count;
    public GameObject currentPos;
    public Level8Manager level;
    void OnMouseDown()
    {
        currentPos.transform.position = transform.position;
    }

    void OnMouseUp()
    {

        if (Mathf.Abs(transform.position.x - currentPos.transform.position.x) < 0.1f)
        {
            level.Click();
            level.sound.KhenDep();
            level.next.GetComponent<Animator>().enabled = true;

            // listKeo stores prefabs, so a choice already placed is not spawned again; listKeoPre
            // keeps the clones.
            if (!level.listKeo.Contains(level.keoPre[count]))
            {
                level.listKeo.Add(level.keoPre[count]);
                GameObject clone = Instantiate(level.keoPre[count], level.keo.transform.position, Quaternion.identity);
                clone.transform.parent = level.keo.transform;
                clone.transform.localScale = new Vector3(1f, 1f, 1f);
                level.listKeoPre.Add(clone);
            }
        }
    }
}
