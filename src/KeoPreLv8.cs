using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Placed candy. Dragging it out of the "xepdo" area drops it and calls XoaListKeo with its count.
/// </summary>
public class KeoPreLv8 : MonoBehaviour
{
    public int count;
    bool check;
    Level8Manager level;
    void Start()
    {
        level = FindObjectOfType<Level8Manager>();
    }

    void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
            Vector3 objPos = Camera.main.ScreenToWorldPoint(mousePos);
            transform.position = objPos;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        // A frozen piece (collider turned off by a tab or by Next) also gets the exit message, and
        // must stay where it is.
        if (other.tag == "xepdo" && GetComponent<CircleCollider2D>().enabled)
        {
            // check stops further dragging. Gravity and unparenting let the candy fall away from
            // the container.
            check = true;
            GetComponent<Rigidbody2D>().gravityScale = 1f;
            transform.parent = null;
            level.XoaListKeo(count);
        }
    }
}
