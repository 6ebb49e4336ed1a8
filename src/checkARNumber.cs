using UnityEngine;

public class checkARNumber : MonoBehaviour
{
    public int checkNum;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Copies the shared number only when called, not each frame.
    /// </summary>
    public void checkNumber()
    {
        checkNum = global.arInfoNumber;
    }
}
