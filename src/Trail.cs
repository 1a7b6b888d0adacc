using UnityEngine;

/// <summary>
/// Has no behaviour; the component only marks the object.
/// </summary>
public class Trail : MonoBehaviour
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
