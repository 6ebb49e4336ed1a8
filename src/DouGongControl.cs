/*
 * Steps an Animator through numbered stages when a click or tap hits any collider. Each frame,
 * unless mAniType is missing or reports an animation running, a first touch that has ended or a
 * left mouse press is raycast up to 1000 units from the main camera; a hit raises nType and writes
 * it to the Animator's "nType" integer. Enabling resets to idle.
 */
using UnityEngine;

public class DouGongControl : MonoBehaviour
{
    public Animator mAnimator;
    public DouGongAniType mAniType;

    public int nType = 0;//0空闲 1散开 2~7下落

    public enum EmType
    {
        TYPE_IDLE = 0,
        TYPE_OPEN = 1,
        TYPE_DOWN_01,
        TYPE_DOWN_02,
        TYPE_DOWN_03,
        TYPE_DOWN_04,
        TYPE_DOWN_05,
        TYPE_DOWN_06
    }

    void OnEnable()
    {
        Reset();
    }

    void Update()
    {
        if (null == mAniType)
        {
            return;
        }
        //在动画过程中不能重复打断
        if (mAniType.bAniStart)
        {
            return;
        }

        // Touch takes precedence: the mouse is only checked in frames with no touches at all.
        if (0 < Input.touchCount)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Ended)
            {
                //鼠标的下列 touch.position
                MouserControl(touch.position);
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            //鼠标的下列  Input.mousePosition
            MouserControl(Input.mousePosition);
        }
    }

    public void Reset()
    {
        nType = (int)EmType.TYPE_IDLE;
        SetControlType(EmType.TYPE_IDLE);
    }
    public void SetControlType(EmType type = EmType.TYPE_IDLE)
    {
        if (null == mAnimator)
        {
            return;
        }
        mAnimator.SetInteger("nType", (int)type);
    }

    private void MouserControl(Vector3 mousepos)
    {
        Ray ray = Camera.main.ScreenPointToRay(mousepos);
        RaycastHit hitinfo;
        if (Physics.Raycast(ray, out hitinfo, 1000))
        {
            //射线命中
            Collider col = hitinfo.collider;
            if (null != col)
            {
                // Example: from TYPE_DOWN_06 (7) the increment gives 8, which is above 7 and wraps
                // to TYPE_OPEN (1), so idle (0) is reached only through Reset or DouGongAniType.
                nType++;
                if ((int)EmType.TYPE_DOWN_06 < nType)
                {
                    nType = (int)EmType.TYPE_OPEN;
                }
                SetControlType((EmType)nType);
                Debug.Log(nType + " 时间：" + Time.time);
            }
        }
    }
}
