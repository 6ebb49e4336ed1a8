using UnityEngine;
using EasyAR;

public class autoFocus : MonoBehaviour
{
    public GameObject cam;
    // Start is called before the first frame update
    void Start()
    {
        // Reapplies continuous autofocus 1 s after start and then every 2 s. The string must match
        // the method name.
        InvokeRepeating("focus", 1f, 2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void focus()
    {
        cam.GetComponent<CameraDevice>().SetFocusMode(CameraDevice.FocusMode.Continousauto);
    }
}
