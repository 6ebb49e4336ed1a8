/*
 * Moves objects into a shared holder and later returns them to where they came from. SetTuoKa puts
 * a target under tfParent, copies the holder's pose, applies the end pose and records the data.
 * TuoKaReset walks the records in the order they were added. It puts each target back under its
 * own recorded parent, applies its start pose and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Carries one object, the parent it returns to, and the transforms whose local pose it takes on
/// reset and on placement.
/// </summary>
public struct UTuokaData
{
	public GameObject         objTarget;
	public Transform          tfParent;
	public Transform          tfStartPos;
	public Transform          tfEndPos;

    public UTuokaData(GameObject target_, Transform parent_, Transform startPos_, Transform endPos_)
    {
        objTarget    = target_;
        tfParent     = parent_;
        tfStartPos   = startPos_;
        tfEndPos     = endPos_;
    }
};

public class TuoKaScript : MonoBehaviour 
{
	List<UTuokaData> mTuokaDataList = new List<UTuokaData>();
	public Transform tfParent;

	public void SetTuoKa(UTuokaData data)
	{
		// Data with no target is not recorded, so a reset never sees it.
		if(null == data.objTarget)
		{
			return;
		}

		if(null != tfParent)
		{
            data.objTarget.transform.SetParent(tfParent);
			// When no end transform is given, the object keeps the holder's world position, scale
			// and rotation.
			data.objTarget.transform.position = tfParent.position;
            data.objTarget.transform.localScale = tfParent.localScale;
			data.objTarget.transform.eulerAngles = tfParent.eulerAngles;
		}

		Transform endPos = data.tfEndPos;
		if(null != endPos)
		{
            // The end pose comes from endPos's local values, not its world pose, and is applied
            // under the new parent.
            data.objTarget.transform.localPosition = endPos.localPosition;
            data.objTarget.transform.localScale = endPos.localScale;
			data.objTarget.transform.localEulerAngles = endPos.localEulerAngles;
		}

		mTuokaDataList.Add(data);
	}

	public void TuoKaReset()
	{
        // Records are taken from the front until none remain. Targets destroyed since they were
        // recorded are skipped but still removed.
        while (0 < mTuokaDataList.Count)
        {
            UTuokaData tuoKaData = mTuokaDataList[0];

            if (null != tuoKaData.objTarget)
            {
                Transform parent = tuoKaData.tfParent;
                if (null != parent)
                {
                    tuoKaData.objTarget.transform.SetParent(parent);
                    tuoKaData.objTarget.transform.position = parent.position;
                    tuoKaData.objTarget.transform.localScale = parent.localScale;
                    tuoKaData.objTarget.transform.eulerAngles = parent.eulerAngles;
                }

                Transform startPos = tuoKaData.tfStartPos;
                if (null != startPos)
                {
                    tuoKaData.objTarget.transform.localPosition = startPos.localPosition;
                    tuoKaData.objTarget.transform.localScale = startPos.localScale;
                    tuoKaData.objTarget.transform.localEulerAngles = startPos.localEulerAngles;
                }
            }

	        mTuokaDataList.RemoveAt(0);
        }
	}
}
