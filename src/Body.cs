using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marker component. DefenderInfo finds it to raise the preview sprite's sorting order.
/// </summary>
public class Body : MonoBehaviour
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
