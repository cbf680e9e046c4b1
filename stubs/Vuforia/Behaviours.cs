// Stand-in for Vuforia's scene components: the behaviour of a target (status changes go to the
// registered handlers), the AR camera behaviour, and the camera device with its frames. The
// host hands the camera a frame with CameraDevice.Instance.SetCameraFrame.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND = -1,
            DETECTED = 2,
            TRACKED = 3,
            EXTENDED_TRACKED = 4
        }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        Status status = Status.NOT_FOUND;

        public Status CurrentStatus
        {
            get { return status; }
        }
        public Trackable Trackable { get; protected set; }

        public string TrackableName
        {
            get { return Trackable != null ? Trackable.Name : null; }
        }

        internal bool IsFound
        {
            get { return CurrentStatus == Status.DETECTED || CurrentStatus == Status.TRACKED || CurrentStatus == Status.EXTENDED_TRACKED; }
        }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            if (!handlers.Contains(handler))
                handlers.Add(handler);
        }

        public bool UnregisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            return handlers.Remove(handler);
        }

        internal bool InActiveDataSet(ObjectTracker tracker)
        {
            ImageTarget it = Trackable as ImageTarget;
            return it != null && tracker.IsActiveDataSet(it.DataSet);
        }

        internal void SetStatus(Status status)
        {
            Status previous = this.status;
            this.status = status;
            foreach (ITrackableEventHandler h in handlers.ToArray())
                h.OnTrackableStateChanged(previous, status);
        }
    }

    public class ImageTargetBehaviour : TrackableBehaviour
    {
        public ImageTarget ImageTarget
        {
            get { return Trackable as ImageTarget; }
        }

        internal void Bind(ImageTarget target)
        {
            Trackable = target;
        }
    }

    /// <summary>
    /// This class is empty here. Vuforia's TurnOffBehaviour removes the target's mesh renderer and
    /// filter when the app runs, so the target's preview image is not drawn.
    /// </summary>
    public class TurnOffBehaviour : MonoBehaviour
    {
    }

    public class VuforiaBehaviour : MonoBehaviour
    {
    }

    public class Image
    {
        public enum PIXEL_FORMAT
        {
            RGB565,
            RGB888,
            GRAYSCALE,
            YUV,
            RGBA8888
        }

        public int BufferWidth;
        public int BufferHeight;
        public PIXEL_FORMAT PixelFormat;
        public byte[] Pixels;
    }

    public class CameraDevice
    {
        public enum FocusMode
        {
            FOCUS_MODE_CONTINUOUSAUTO,
        }

        static CameraDevice instance = new CameraDevice();
        readonly HashSet<Image.PIXEL_FORMAT> formats = new HashSet<Image.PIXEL_FORMAT>();
        Image frame;

        static CameraDevice()
        {
            EngineHost.Resetting += () => instance = new CameraDevice();
        }

        public static CameraDevice Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The mode is ignored and success is always reported, while Vuforia returns false for a
        /// mode the camera does not support.
        /// </summary>
        public bool SetFocusMode(FocusMode mode)
        {
            return true;
        }

        public bool SetFrameFormat(Image.PIXEL_FORMAT format, bool enabled)
        {
            if (enabled)
                formats.Add(format);
            else
                formats.Remove(format);
            return true;
        }

        // The latest frame in that format, or null when the format was not requested or no such
        // frame has come.
        public Image GetCameraImage(Image.PIXEL_FORMAT format)
        {
            if (frame == null || frame.PixelFormat != format || !formats.Contains(format))
                return null;
            return frame;
        }

        // Host side: the camera's current frame (e.g. width*height grayscale bytes for the QR reader).
        public void SetCameraFrame(byte[] pixels, int width, int height, Image.PIXEL_FORMAT format = Image.PIXEL_FORMAT.GRAYSCALE)
        {
            frame = pixels == null ? null : new Image { BufferWidth = width, BufferHeight = height, PixelFormat = format, Pixels = pixels };
        }
    }
}
