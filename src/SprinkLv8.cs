/*
 * A sprinkle button. On a tap it plays feedback, starts the Next animation and spawns one clone of
 * sprinkPre[count] under level.sprink, recording the prefab and the clone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SprinkLv8 : MonoBehaviour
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
        // A horizontal move under 0.1 counts as a tap: a 0.05 move spawns, while a 0.3 move, such
        // as a scroll, does nothing.
        if (Mathf.Abs(transform.position.x - currentPos.transform.position.x) < 0.1F)
        {
            level.Click();

            level.sound.KhenDep();

            level.next.GetComponent<Animator>().enabled = true;

            // Keeps at most one clone per prefab until XoaListSprink removes the prefab key.
            if (level.listSprink.Contains(level.sprinkPre[count]) == false)
            {
                level.listSprink.Add(level.sprinkPre[count]);
                GameObject clone = Instantiate(level.sprinkPre[count], level.sprink.transform.position, Quaternion.identity);
                clone.transform.parent = level.sprink.transform;
                // Sets the scale after parenting so the clone has unit scale relative to sprink.
                clone.transform.localScale = new Vector3(1f, 1f, 1f);
                level.listSprinkPre.Add(clone);
            }
        }
    }
}
