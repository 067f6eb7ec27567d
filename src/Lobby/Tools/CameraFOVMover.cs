/*
 * Animates a camera's field of view from one value to another over a set time in real seconds. It
 * then raises ObjectMoved_Event and, if asked, removes itself. StartMoving adds a new instance to
 * the camera's object, wires the callback and starts from the camera's current fov. Update drives
 * the interpolation each frame until t reaches 1. Calling MoveFOV again restarts the animation
 * with new values.
 */
using System;
using UnityEngine;

namespace Lobby.Tools
{
    public class CameraFOVMover : MonoBehaviour
    {
        public event Action<CameraFOVMover> ObjectMoved_Event;

        private bool _inProgress;
        private float _startValue;
        private float _endValue;
        private float _time;
        private bool _deleteAfterMoving;
        private float _startMoveTime;

        public static CameraFOVMover StartMoving(Camera target, float endValue, float time, bool autoDelete,
                                                 Action<CameraFOVMover> callback)
        {
            var mover = target.gameObject.AddComponent<CameraFOVMover>();
            mover._deleteAfterMoving = autoDelete;
            // Adding a null callback leaves the event unchanged, which is how the four-argument
            // overload works.
            mover.ObjectMoved_Event += callback;
            mover.MoveFOV(target.fov, endValue, time);
            return mover;
        }

        public static CameraFOVMover StartMoving(Camera target, float endValue, float time, bool autoDelete)
        {
            return StartMoving(target, endValue, time, autoDelete, null);
        }

        public void MoveFOV(float startValue, float endValue, float time)
        {
            _time = time;
            _startValue = startValue;
            _endValue = endValue;
            _startMoveTime = Time.realtimeSinceStartup;
            _inProgress = true;
        }

        private void Update()
        {
            if (!_inProgress)
                return;
            // realtimeSinceStartup makes the animation ignore Time.timeScale. With time 2, after
            // 0.5 s t is 0.25 and the fov is a quarter of the way to the end value. Lerp clamps
            // any t above 1 to the end value.
            var t = (Time.realtimeSinceStartup - _startMoveTime) / _time;
            camera.fov = Mathf.Lerp(_startValue, _endValue, t);
            if (t >= 1f)
            {
                _inProgress = false;
                OnMoveEnded();
            }
        }

        /// <summary>
        /// The callback runs before any self-destruction, so handlers can still use the mover.
        /// Without autoDelete, the component stays idle on the camera.
        /// </summary>
        private void OnMoveEnded()
        {
            if (ObjectMoved_Event != null)
                ObjectMoved_Event(this);
            if (_deleteAfterMoving)
                Destroy(this);
        }
    }
}
