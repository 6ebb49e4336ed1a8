using UnityEngine;

public class animationSpeed : MonoBehaviour
{
    public string animationName;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, so inspector changes take effect live. The name must match a clip
        // on this object's Animation.
        this.GetComponent<Animation>()[animationName].speed = speed;
    }

}
