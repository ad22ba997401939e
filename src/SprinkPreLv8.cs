using UnityEngine;

public class SprinkPreLv8 : MonoBehaviour
{
    public int count;
    bool check;

    Level8Manager level;

    void Start()
    {
        level = FindObjectOfType<Level8Manager>();
    }

    /// <summary>
    /// Follows the pointer on the plane 20 units from the camera until it has fallen off.
    /// </summary>
    void OnMouseDrag()
    {
        if (check == false)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }

    /// <summary>
    /// Leaving the "xepdo" area drops the piece under gravity and stops drag-following. It also
    /// frees its kind to be added again, though the copy stays in listSprinkPre.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        // A frozen piece (collider turned off by a tab or by Next) also gets the exit message, and
        // must stay where it is.
        if (other.tag == "xepdo" && GetComponent<CircleCollider2D>().enabled)
        {
            check = true;
            GetComponent<Rigidbody2D>().gravityScale = 1;
            transform.parent = null;
            level.XoaListSprink(count);
        }
    }
}
