using UnityEngine;

public class FullScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
      // Width over height: 0.6 fixes a portrait view like 600 by 1000.
      Camera.main.aspect = 0.6f ;
    }
}
