/*
 * Lets the stirring tool be dragged with the pointer until another script disables this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KhuayTayLv2 : MonoBehaviour
{
    public SoundManager sound;
    public GameObject target;
    public GameObject parent;
    void OnMouseDrag()
    {
        if(enabled == true)
        {
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = objPosition;
        }
    }
    void OnMouseDown()
    {
        if(enabled == true)
        {
            sound.Click();
            target.GetComponent<CircleCollider2D>().enabled = true;
            // Detaching before deactivating parent keeps this object active if parent was the
            // object it sat under.
            transform.parent = null;
            parent.SetActive(false);
        }
    }
}
