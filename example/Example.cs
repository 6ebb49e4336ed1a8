// The start: builds the AR scene in code from the real scripts, as the engine would load it, then
// runs frames with scripted input and prints what happens at each step.
using System;
using System.Collections.Generic;
using System.Linq;
using EasyAR;
using UnityEngine;

/// <summary>
/// Holds the built scene's key components, so Main can drive the tracker, read the model and press
/// the mode button between frames.
/// </summary>
public class ArScene
{
    public ImageTrackerBaseBehaviour tracker;
    public EasyImageTargetBehaviour card;
    public GameObject model;
    public CameraDeviceBehaviour arCamera;
    public camSwitch cameraSwitch;
    public switchMode mode;
    /// <summary>
    /// The parentless objects, in the order they were made. Build activates all of them except the
    /// two mode objects.
    /// </summary>
    List<GameObject> roots = new List<GameObject>();

    // Roots are made inactive and filled first; Build activates them once the scene is whole.
    GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(parent != null);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        else
        {
            roots.Add(go);
        }
        return go;
    }

    public static ArScene Build()
    {
        var s = new ArScene();
        var main = s.Make("Main Camera");
        // The tag lets Camera.main find this camera. The input stub casts its mouse rays from
        // Camera.main, and here that camera sits at z = -10, in front of the origin.
        main.tag = "MainCamera";
        main.transform.position = new Vector3(0, 0, -10);
        main.AddComponent<Camera>();

        var ar = s.Make("AR Camera");
        s.arCamera = ar.AddComponent<CameraDeviceBehaviour>();
        ar.AddComponent<autoFocus>().cam = ar;
        s.cameraSwitch = ar.AddComponent<camSwitch>();
        s.tracker = s.Make("Image Tracker").AddComponent<ImageTrackerBaseBehaviour>();

        var holder = s.Make("TuoKa holder");
        holder.transform.position = new Vector3(0, -3, 0);
        holder.AddComponent<TuoKaScript>().tfParent = holder.transform;
        // The holder sits at (0, -3, 0), so this child at local (1, 0, 0) lands at (1, -3, 0) in
        // the world, at half scale.
        var end = s.Make("end pose", holder);
        end.transform.localPosition = new Vector3(1, 0, 0);
        end.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        var card = s.Make("dougong card");
        s.model = s.Make("dougong model", card);
        s.model.AddComponent<Collider>();
        var control = s.model.AddComponent<DouGongControl>();
        control.mAnimator = s.model.AddComponent<Animator>();
        control.mAniType = s.model.AddComponent<DouGongAniType>();
        s.model.AddComponent<RotateByTouch>().mixSpeed = 1;
        s.model.AddComponent<ScaleByTouch>();
        s.card = card.AddComponent<EasyImageTargetBehaviour>();
        s.card.Name = "dougong";
        s.card.tracker = s.tracker;
        s.card.objTarget = s.model;
        s.card.tfTargetStartPos = s.Make("start pose", card).transform;
        s.card.tfTargetEndPos = end.transform;

        var button = s.Make("mode button");
        button.AddComponent<UISprite>();
        s.mode = button.AddComponent<switchMode>();
        s.mode.arMode = s.Make("AR mode");
        s.mode.outMode = s.Make("outside mode");
        s.mode.UIcamera = s.Make("UI camera");
        s.mode.UIcamera.AddComponent<Camera>();
        s.Make("touch").AddComponent<UITouchBehavior>();
        s.Make("quit").AddComponent<EquitScript>();

        // Activating a root sends Awake and OnEnable down through it and its children, since
        // nothing on them woke while it was inactive. The AR-mode and outside-mode objects stay
        // inactive.
        foreach (var go in s.roots.Where(g => g != s.mode.arMode && g != s.mode.outMode))
        {
            go.SetActive(true);
        }
        return s;
    }
}

public static class Program
{
    static void Say(string what) => Console.WriteLine("== " + what);

    static void Touch(TouchPhase phase, float x, float deltaX = 0)
    {
        // Input.EndFrame empties the touches, so this touch lasts one frame only. The point (400,
        // 300) is the centre of the default 800 by 600 screen.
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 300), deltaPosition = new Vector2(deltaX, 0) } };
        Host.Frame();
    }

    public static void Main()
    {
        var s = ArScene.Build();
        // Start runs here. CameraDeviceBehaviour opens the camera in Start, and an image target
        // loads into its tracker in Start. The tracker passes Found on only for a loaded target
        // while the first camera is open, so this frame must come before Found.
        Host.Frame();
        Say($"scene started in mode {switchMode.s}; the card's model is hidden: {!s.model.activeSelf}");

        s.tracker.Found(s.card);
        Host.Frame();
        Say($"card found: the model shows: {s.model.activeInHierarchy}");

        var control = s.model.GetComponent<DouGongControl>();
        for (int i = 0; i < 2; i++)
        {
            Touch(TouchPhase.Began, 400);
            Touch(TouchPhase.Ended, 400);
        }
        Say($"two taps on the model: nType {control.nType}, animator nType {control.mAnimator.GetInteger("nType")}");

        Touch(TouchPhase.Began, 400);
        // Ten Moved frames of -30 each take the finger from 400 to 130, and it lifts at 100, which
        // is 300 pixels left of where it began.
        for (int i = 0; i < 10; i++)
        {
            Touch(TouchPhase.Moved, 400 - 30 * i, -30);
        }
        Touch(TouchPhase.Ended, 100);
        // Round(0.5 / 0.02) gives 25 more frames of 0.02 s before the angle is read.
        Host.Run(0.5f);
        Say($"a swipe to the left: the model turned to y = {s.model.transform.eulerAngles.y:F1}");

        s.tracker.Lost(s.card);
        Host.Frame();
        Say($"card lost: the model is held by '{s.model.transform.parent.name}' at {s.model.transform.position}, showing: {s.model.activeInHierarchy}");

        s.tracker.Found(s.card);
        Host.Frame();
        Say($"card found again: the model is back under '{s.model.transform.parent.name}' at {s.model.transform.position}, showing: {s.model.activeInHierarchy}");

        // No frame runs between these three calls, so Found is reported only after switchM has
        // run.
        s.tracker.Lost(s.card);
        s.mode.switchM();
        s.tracker.Found(s.card);
        Host.Frame();
        Say($"mode switched to {switchMode.s}: the found card leaves the model with '{s.model.transform.parent.name}'");

        // Keys stay held until removed, so Escape is down in every frame from here on. The loop
        // ends only once Application.Quit has cleared Host.running.
        Input.keysHeld.Add(KeyCode.Escape);
        while (Host.running)
        {
            Host.Frame();
        }
        Say("Escape: the application quit and the run ended");
    }
}
