using UnityEngine;

/// <summary>
/// Contains no behaviour, so attaching it changes nothing.
/// </summary>
public class cleanXiuqiu : MonoBehaviour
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
