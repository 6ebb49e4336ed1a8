/*
 * A clickable object that, once it has existed over 0.6 seconds, plays a sound, raises the count
 * on the combo found on "targetCombo", scales that counter to 1.5 times its original size, and
 * destroys itself. Touching a "ground"-tagged trigger resets the count and destroys it; each
 * destruction spawns spark.
 */
using UnityEngine;

public class xiuqiu : MonoBehaviour {

    float timer;
    public GameObject sound;
    public GameObject spark;
    public GameObject targetCombo;
    combo cc;
    void Awake()
    {
       targetCombo = GameObject.Find("targetCombo");
       cc = targetCombo.GetComponent<combo>();
    }

    void Update()
    {
        timer += Time.deltaTime;

    }

    void OnMouseDown()
    {
        if (timer > 0.6f)
        {
            Instantiate(sound, transform.position, spark.transform.rotation);
            hitCombo();
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("ground"))
        {
            cc._combo = 0;
            Destroy(this.gameObject);
        }
    }

    void OnDestroy()
    {
        Instantiate(spark, transform.position, spark.transform.rotation);
    }

    void hitCombo()
    {
        cc._combo++;
        print("xccc");
        cc.comboo.transform.localScale = cc.comboOriginScale * 1.5f;
    }
}
