using UnityEngine;

public class changeARInfoNumber : MonoBehaviour
{
    public int number;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs on every activation, so the last enabled object sets the shared number.
    /// </summary>
    void OnEnable()
    {
        global.arInfoNumber = number;
    }
}
