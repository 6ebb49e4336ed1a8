// Stands in for the AR SDK (EasyAR): image targets, the image tracker and the camera device. No
// camera image can be had here, so the host's part tells the tracker which target comes into view
// and which leaves it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EasyAR
{
    public class Target
    {
        public int Id;
        public string Name;
    }

    public class ImageTargetBaseBehaviour : MonoBehaviour
    {
        static int ids;

        // Set by the host: the image's name and the tracker that the target is bound to.
        public string Name;
        public ImageTrackerBaseBehaviour tracker;

        public Target Target { get; private set; }

        public event Action<ImageTargetBaseBehaviour> TargetFound;
        public event Action<ImageTargetBaseBehaviour> TargetLost;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetLoad;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetUnload;

        protected virtual void Awake()
        {
            Target = new Target { Id = ++ids, Name = Name };
        }

        // Loads the target into its tracker.
        protected virtual void Start()
        {
            tracker?.Load(this);
        }

        void OnDestroy()
        {
            tracker?.Unload(this);
        }

        internal void Report(bool found) => (found ? TargetFound : TargetLost)?.Invoke(this);
        internal void ReportLoad(ImageTrackerBaseBehaviour by, bool load) => (load ? TargetLoad : TargetUnload)?.Invoke(this, by, true);
    }

    public class ImageTargetBehaviour : ImageTargetBaseBehaviour
    {
    }

    public class ImageTrackerBaseBehaviour : MonoBehaviour
    {
        List<ImageTargetBaseBehaviour> loaded = new List<ImageTargetBaseBehaviour>();

        internal void Load(ImageTargetBaseBehaviour target)
        {
            loaded.Add(target);
            target.ReportLoad(this, true);
        }

        internal void Unload(ImageTargetBaseBehaviour target)
        {
            if (loaded.Remove(target))
            {
                target.ReportLoad(this, false);
            }
        }

        // The host's part: a loaded target comes into view, or leaves it, while the first camera is
        // open; it is told so even while its own object is inactive.
        public void Found(ImageTargetBaseBehaviour target) => Report(target, true);
        public void Lost(ImageTargetBaseBehaviour target) => Report(target, false);

        void Report(ImageTargetBaseBehaviour target, bool found)
        {
            var cameras = ARBuilder.Instance.CameraDeviceBehaviours;
            if (loaded.Contains(target) && cameras.Count > 0 && cameras[0].isOpen)
            {
                target.Report(found);
            }
        }
    }

    public class CameraDevice : MonoBehaviour
    {
        public enum FocusMode
        {
            Normal,
            Continousauto
        }

        public FocusMode focusMode { get; private set; }
        public bool isOpen { get; private set; }

        public void OpenAndStart()
        {
            isOpen = true;
            Debug.Log("Camera open");
        }

        public void Close()
        {
            isOpen = false;
            Debug.Log("Camera closed");
        }

        public void SetFocusMode(FocusMode mode) => focusMode = mode;
    }

    // The AR camera: it opens when the scene starts.
    public class CameraDeviceBehaviour : CameraDevice
    {
        void Start()
        {
            OpenAndStart();
        }
    }

    public class ARBuilder
    {
        public static ARBuilder Instance { get; } = new ARBuilder();

        // The scene's camera devices.
        public List<CameraDeviceBehaviour> CameraDeviceBehaviours => GameObject.all.Where(g => !g.prefab).SelectMany(g => g.components.OfType<CameraDeviceBehaviour>()).ToList();
    }
}
