/*
 * Toggles an Animator between closing and opening when a click or tap hits any collider, using the
 * same touch-then-mouse check and main-camera raycast as DouGongControl. The "nOpen" integer gets
 * TYPE_CLOSE while bOpen is true and TYPE_OPEN otherwise, then bOpen flips, even with no Animator
 * assigned. Enabling calls Reset, which sets bOpen true and the integer to idle, so the first hit
 * closes.
 */
using UnityEngine;

public class SunMaoControl : MonoBehaviour
{
    public Animator mAnimator;
    /// <summary>
    /// Starts true, so a hit before any Reset also sends TYPE_CLOSE.
    /// </summary>
    private bool bOpen = true;
    public enum EmType
    {
        TYPE_IDLE = 0,
        TYPE_OPEN = 1,
        TYPE_CLOSE = 2 
    }

    void OnEnable()
    {
        Reset();
    }

    void Update()
    {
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
        bOpen = true;
        SetControlType(EmType.TYPE_IDLE);
    }
    public void SetControlType(EmType type = EmType.TYPE_IDLE)
    {
        if (null == mAnimator)
        {
            return;
        }
        mAnimator.SetInteger("nOpen", (int)type);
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
                if (bOpen)
                {
                    SetControlType(EmType.TYPE_CLOSE);
                }
                else
                {
                    SetControlType(EmType.TYPE_OPEN);
                }
                bOpen = !bOpen;
            }
        }
    }
}
