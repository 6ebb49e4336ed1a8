/*
 * Spins this object about the axis chosen by rm, using a damped speed driven by where gravityPoint
 * sits relative to originGravityObj. A click kicks the speed and spawns a random sfx prefab at
 * gumian. Each Update first integrates speed, then recomputes height, a, acc and power. After that
 * it rotates, and moveTimer updates V.
 */
using UnityEngine;

public class swing : MonoBehaviour
{
    public GameObject gravityPoint;
    public Vector3 originGravityPoint;
    public GameObject originGravityObj;

    public rotateMode rm = rotateMode.Left;
    //重力元素影响力度
    public float force = 5f;
    //阻尼元素
    public float damp = 4f;
    //点速度
    public float V = 0.0001f;

    public float power;
    public float height;
    private Vector3 ogp;
    public float speed;
    public float acc;

    private float mtimer;
    private Vector3 nowPos;
    private Vector3 oldPos;

    public float a;

    public GameObject[] sfx;
    public GameObject gumian;

    public enum rotateMode
    {
        Left = 1,
        Forward = 2,
        Up = 3,
    }

    // Start is called before the first frame update
    void Start()
    {
        // ogp stores gravityPoint's starting position, so height measures its rise times 20.
        ogp = gravityPoint.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the acc from the previous frame, because acc is recomputed below. Speed relaxes
        // toward force*acc/damp; with acc 1 and the defaults, that is 1.25 degrees per frame.
        speed += (force * acc * Time.deltaTime) - (speed * damp * Time.deltaTime);
        height = (gravityPoint.transform.position.y - ogp.y) * 20;

        // a multiplies the y and z offsets, and the next line clamps the result to [-1,1].
        a = (gravityPoint.transform.position.y - originGravityObj.transform.position.y)*(gravityPoint.transform.position.z- originGravityObj.transform.position.z);
        acc = Mathf.Clamp(a, -1, 1);
        power = V + height;

        if (rm == rotateMode.Left)
        {
            this.transform.Rotate(Vector3.left * speed);
        }

        if (rm == rotateMode.Forward)
        {
            this.transform.Rotate(Vector3.forward * speed);
        }

        if (rm == rotateMode.Up)
        {
            this.transform.Rotate(Vector3.up * speed);
        }

        moveTimer();
    }

    private void moveTimer()
    {
        nowPos = gravityPoint.transform.position;

        if(mtimer > 0.1f)
        {
            // Roughly every 0.1 s, V becomes the distance moved times 20, so a move of 0.05 gives
            // V 1. oldPos starts at the origin, so the first sample measures from there.
            V = Vector3.Distance(oldPos, nowPos) * 20;
            oldPos = nowPos;
            mtimer = 0;
        }
        else
        {
            mtimer += Time.deltaTime;
        }
    }

    void OnMouseDown()
    {
        // A click sets speed to 2, which then decays through the damping term.
        speed = 2f;
        Instantiate(sfx[Random.Range(0, sfx.Length)], gumian.transform.position, Quaternion.Euler(Vector3.zero));
    }
}
