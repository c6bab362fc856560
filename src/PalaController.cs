using UnityEngine;

/// <summary>
/// Empty component with no behaviour; adding it to an object has no effect beyond its presence.
/// </summary>
public class PalaController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
