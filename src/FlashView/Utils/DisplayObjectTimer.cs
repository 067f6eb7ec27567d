/*
 * Counts game time on a display object's Render event. It raises TimerTick each time a whole
 * second passes and calls the callback once the duration has elapsed, then unsubscribes. Start
 * resets the count and restarts; Stop detaches without calling the callback.
 */
namespace FlashView.Utils
{
    using System;
    using Flash;
    using Flash.Utils;
    using UnityEngine;

    internal class DisplayObjectTimer
    {
        private DisplayObject _displayObject;
        private float _duration;
        private Action _callBack;

        private float _time;
        private int _prevTime;

        public DisplayObjectTimer(DisplayObject displayObject, float duration, Action callBack)
        {
            _displayObject = displayObject;
            _duration = duration;
            _callBack = callBack;
        }

        public event Action TimerTick;

        public float Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public void Start()
        {
            // Unsubscribing first keeps a repeated Start from attaching the handler twice.
            Stop();
            _time = 0;
            _prevTime = 0;
            _displayObject.Render += OnRender;
        }

        public void Stop()
        {
            _displayObject.Render -= OnRender;
        }

        private void OnRender(object sender, Flash.Event @event)
        {
            // The callback runs on the render after the time reaches the duration.
            if (_time >= _duration)
            {
                Stop();
                _callBack();
                return;
            }

            _time += Time.deltaTime;
            // The clamp stops exactly at the duration, so the check above matches on the next
            // render; e.g. duration 3 with time 2.98 plus 0.05 stores 3.
            _time = Mathf.Clamp(_time, 0, Duration);

            // Fires once per whole second; a frame long enough to skip past a second still raises
            // only one tick.
            if (_prevTime < (int)_time)
            {
                _prevTime = (int)_time;
                EventHelper.Invoke(TimerTick);
            }
        }
    }
}
