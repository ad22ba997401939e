/*
 * Clicking runs PolycyStart.Ok as a coroutine hosted by this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OkPolicy : MonoBehaviour
{
    public PolycyStart poliStart;



    void OnMouseDown()
    {
        StartCoroutine(poliStart.Ok());

        
    }
    
    
}
