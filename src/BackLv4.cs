/*
 * Clicking this object's collider loads the scene named Level3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackLv4 : MonoBehaviour
{
    private void OnMouseDown()
    {
        SceneManager.LoadScene("Level3");
    }
}
