/*
 * Hides everything under this EasyAR image target until the target is tracked, and builds a
 * UTuokaData for a TuoKaScript when tracking is lost. Awake subscribes the four handlers. Start
 * deactivates every descendant. A found event shows them again only when switchMode.s is GUANNEI,
 * after calling TuoKaReset on the first TuoKaScript found. A lost event passes objTarget and the
 * three transforms to SetTuoKa and hides the descendants again. Load and unload events are only
 * logged.
 */
using UnityEngine;
using EasyAR;

public class EasyImageTargetBehaviour : ImageTargetBehaviour
{
    public GameObject objTarget;
    public Transform tfTargetStartPos;
    public Transform tfTargetEndPos;

    protected override void Awake()
    {
        base.Awake();
        // Handlers are added once per instance and are never removed in this class.
        TargetFound += OnTargetFound;
        TargetLost += OnTargetLost;
        TargetLoad += OnTargetLoad;
        TargetUnload += OnTargetUnload;
    }

    protected override void Start()
    {
        base.Start();
        // Descendants start hidden, so nothing shows before the first found event.
        HideObjects(transform);
    }

    /// <summary>
    /// Recurses through the children before handling the node itself. The root is skipped, so this
    /// component's own object stays active.
    /// </summary>
    private void HideObjects(Transform trans)
    {
        for(int i=0;i < trans.childCount; i++)
        {
            HideObjects(trans.GetChild(i));
        }

        if(transform != trans)
            trans.gameObject.SetActive(false);
    }

    private void ShowObjects(Transform trans)
    {
        for(int i=0;i < trans.childCount; i++)
        {
            ShowObjects(trans.GetChild(i));
        }

        if (transform != trans)
            trans.gameObject.SetActive(true);
    }

    private void OnTargetFound(ImageTargetBaseBehaviour behaviour)
    {
        // In any other mode a found event does nothing, and the descendants stay hidden.
        if (switchMode.s == switchMode.sMode.GUANNEI)
        {
            TuoKaScript t = FindObjectOfType<TuoKaScript>();
            if (null != t)
            {
                t.TuoKaReset();
            }
            ShowObjects(transform);
            Debug.Log("Found: " + Target.Id);
        }
    }

    private void OnTargetLost(ImageTargetBaseBehaviour behaviour)
    {
        TuoKaScript t = FindObjectOfType<TuoKaScript>();
        // Without objTarget no UTuokaData is sent, but the descendants are still hidden.
        if (null != t && null != objTarget)
        {
            UTuokaData tuoka = new UTuokaData(this.objTarget, transform, tfTargetStartPos, tfTargetEndPos);
            t.SetTuoKa(tuoka);
        }
        HideObjects(transform);
        Debug.Log("Lost: " + Target.Id);
    }

    private void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
    {
        Debug.Log("Load target (" + status + "): " + Target.Id + " (" + Target.Name + ")" + "  -> " + tracker);
    }

    private void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
    {
        Debug.Log("Unload target (" + status + "): " + Target.Id + " (" + Target.Name + ")" + "  -> " + tracker);
    }
}
