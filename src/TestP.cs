using UnityEngine;

public class TestP : MonoBehaviour
{


    public bool check = false;


    // Use this for initialization
    void Start()
    {
        // Keeps this object across scene loads. Each load of its scene adds another copy.
        DontDestroyOnLoad(gameObject);


        
    }
}
