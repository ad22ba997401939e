/*
 * Clicking this object's collider loads the Level2 scene immediately.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackLv3 : MonoBehaviour
{
    void OnMouseDown()
    {
        SceneManager.LoadScene("Level2");
    }
}
