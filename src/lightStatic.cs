using UnityEngine;

public class lightStatic : MonoBehaviour
{
    public GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        look(target);
    }

    void look(GameObject g)
    {
        // Uses its own height for the target point, so the light only turns about the vertical
        // axis.
        Vector3 pos = new Vector3(g.transform.position.x, this.transform.position.y, g.transform.position.z);

        Vector3 direction = pos - this.transform.position;

        Quaternion rotation = Quaternion.LookRotation(direction);

        // At 60 fps t is about 0.83. Lerp clamps t to 1, so frames longer than 20 ms snap straight
        // to the target rotation.
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, rotation, Time.deltaTime * 50f);
    }
}
