/*
 * Adds a component that moves a GameObject's transform from a start position and rotation to an
 * end position and rotation over a given number of seconds. The StartMoving helpers add a new
 * component to the target, subscribe the callback and call a MoveTransform overload. Every
 * overload ends in the five-argument one, which snaps the transform to the start values and starts
 * the move. Update interpolates each frame by real elapsed time. When the fraction reaches 1, it
 * raises ObjectMoved_Event and may then destroy the component.
 */
using System;
using UnityEngine;

namespace Lobby.Tools
{
	/// <summary>
	/// Moves @target @from @to for @time sec
	/// </summary>
	public class TransformMover : MonoBehaviour
	{
		/// <summary>
		/// Raised once per completed move, with the finished mover as the argument.
		/// </summary>
		public event Action<TransformMover> ObjectMoved_Event;

		//public method
		public static TransformMover StartMoving(GameObject target, Vector3 startPoint, Vector3 endPoint, float time, Action<TransformMover> callback)
		{
			// Each call adds a separate component, even if the target already has one.
			var mover = target.AddComponent<TransformMover>();
			mover.ObjectMoved_Event += callback;
			// This overload sets _deleteAfterMoving to true, so a mover started this way removes
			// itself when it finishes.
			mover.MoveTransform(startPoint, endPoint, time);
			return mover;
		}

        public static TransformMover StartMoving(GameObject target, Vector3 startPoint, Vector3 endPoint, float time, bool autoDelete, Action<TransformMover> callback)
		{
			var mover = target.AddComponent<TransformMover>();
			mover.ObjectMoved_Event += callback;
            mover.MoveTransform(startPoint, endPoint, time, autoDelete);
			return mover;
		}


        public static TransformMover StartMoving(GameObject target, Vector3 endPoint, Quaternion endRotation, float time, bool autoDelete, Action<TransformMover> callback)
        {
            var mover = target.AddComponent<TransformMover>();
            mover.ObjectMoved_Event += callback;
            mover.MoveTransform(endPoint, endRotation, time, autoDelete);
            return mover;
        }

        /// <summary>
        /// The current position and rotation are used as the start values.
        /// </summary>
        public void MoveTransform(Vector3 endPoint, Quaternion endRotation, float time, bool autoDelete)
        {
            _deleteAfterMoving = autoDelete;
            MoveTransform(transform.position, endPoint, transform.rotation, endRotation, time);
        }

        /// <summary>
        /// The rotation is held at its current value for the whole move.
        /// </summary>
        public void MoveTransform(Vector3 startPoint, Vector3 endPoint, float time, bool autoDelete)
        {
            _deleteAfterMoving = autoDelete;
            MoveTransform(startPoint, endPoint, transform.rotation, transform.rotation, time);
        }

        public void MoveTransform(Vector3 startPoint, Vector3 endPoint, float time)
        {
            _deleteAfterMoving = true;
            MoveTransform(startPoint, endPoint, transform.rotation, transform.rotation, time);
        }

        /// <summary>
        /// This overload does not set _deleteAfterMoving, so it keeps whatever value it last had
        /// (false on a fresh component).
        /// </summary>
        public void MoveTransform(Vector3 startPoint, Vector3 endPoint, Quaternion startRotation, Quaternion endRotation, float time)
        {
            _startPoint = startPoint;
            _endPoint = endPoint;
            _startRotation = startRotation;
            _endRotation = endRotation;
            _time = time;
            // Snapping the transform here means it shows the start pose before the first Update
            // runs.
            transform.position = _startPoint;
            transform.rotation = _startRotation;
            // Real time is used, so Time.timeScale does not slow or pause the move.
            _startMoveTime = Time.realtimeSinceStartup;
            _inProgress = true;
        }

        private bool _inProgress;
		private Vector3 _startPoint;
		private Vector3 _endPoint;

		private Quaternion _startRotation;
		private Quaternion _endRotation;

		private float _time;
		private float _startMoveTime;
		
		private void Update()
		{
			if (!_inProgress)
				return;

			// For example, with _time 2 and 3 seconds elapsed, percent is 1.5. Unity's Slerp
			// clamps this to 1, so the object lands exactly on the end values, and the move ends
			// on that frame.
			var percent = (Time.realtimeSinceStartup - _startMoveTime) / _time;
            // Vector3.Slerp interpolates the positions as directions from the world origin, so the
            // path can curve rather than run straight.
            transform.position = Vector3.Slerp(_startPoint, _endPoint, percent);
            transform.rotation = Quaternion.Slerp(_startRotation, _endRotation, percent);
			
			if (percent >= 1) // end if point is reached
			{
				_inProgress = false;
				OnMoveEnded();
			}
		}

        private void OnMoveEnded()
		{
			if (ObjectMoved_Event != null)
				ObjectMoved_Event(this);
			
			// Destroy(this) removes only this component, not the GameObject, and Unity defers it
			// until the end of the frame.
			if (_deleteAfterMoving)
				Destroy(this);
		}

		private bool _deleteAfterMoving = false;

	}
}
