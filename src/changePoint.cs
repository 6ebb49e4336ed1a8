using UnityEngine;

public class changePoint : MonoBehaviour
{
    public GameObject[] points;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void change()
    {
        // The integer Random.Range excludes its maximum. An empty array fails on index 0.
        this.transform.position = points[Random.Range(0, points.Length)].transform.position;
    }
}
