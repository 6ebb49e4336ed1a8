/*
 * Methods that set a busy flag and set the stage number on the first DouGongControl found in the
 * scene. AniStart and AniStop set bAniStart, which a DouGongControl reads through its mAniType
 * reference to ignore clicks and taps while it is true. Each AniState method looks up a
 * DouGongControl with FindObjectOfType and, if one exists, writes one EmType value into its nType,
 * so that control's next hit steps onward from that stage; if none is found, nothing happens.
 */
using UnityEngine;

public class DouGongAniType : MonoBehaviour
{
    public bool bAniStart = false;

    public void AniStart()
    {
        bAniStart = true;
    }

    public void AniStop()
    {
        bAniStart = false;
    }

    public void AniStateStart()
    {
        // FindObjectOfType scans the scene on every call, and only nType changes here; the
        // control's Animator parameter is not sent until its next hit or Reset.
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_IDLE;
        }
    }

    public void AniStateFenlie()
    {
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_OPEN;
        }
    }

    public void AniStateXialuo01()
    {
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_DOWN_01;
        }
    }
    public void AniStateXialuo02()
    {
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_DOWN_02;
        }
    }
    public void AniStateXialuo03()
    {
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_DOWN_03;
        }
    }
    public void AniStateXialuo04()
    {
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_DOWN_04;
        }
    }
    public void AniStateXialuo05()
    {
        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_DOWN_05;
        }
    }
    public void AniStateXialuo06()
    {

        DouGongControl obj = FindObjectOfType<DouGongControl>();
        if (null != obj)
        {
            obj.nType = (int)DouGongControl.EmType.TYPE_DOWN_06;
        }
    }
}
