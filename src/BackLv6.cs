/*
 * A click on this object's collider loads the Level5 scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackLv6 : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("Level5");
    }
}
