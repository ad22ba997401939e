/*
 * Calls level.ExitPic on every frame while this object's collider is dragged.
 */
using UnityEngine;

public class ExitPic : MonoBehaviour
{
    public Level9Manager level;

    void OnMouseDrag()
    {
        level.ExitPic();
    }
}
