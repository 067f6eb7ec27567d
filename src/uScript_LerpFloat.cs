/*
 * Moves a float toward a target by a fraction of the remaining gap each frame. Begin stores the
 * start, target, rate and tolerance and sets the running flag. Each later Driven call either snaps
 * to the target once the gap is under the tolerance or steps with Mathf.Lerp. Interpolating and
 * Finished both read that one flag.
 */
using System;
using System.Linq;
using UnityEngine;

[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[NodePath("Actions/Math/Interpolation")]
[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide#Interpolate_Vector3_Linear")]
[NodeToolTip("Linearly interpolate a Vector3 over time.")]
[NodeAuthor("Detox Studios LLC", "http://www.detoxstudios.com")]
[NodeDescription(@"Linearly interpolate a Vector3 over time.
 
Start Value: Starting value to interpolate from.
End Value: Ending value to interpolate to.
Time: Time to take to complete the interpolation (in seconds).
Loop Type: The type of looping to use (available values are None, Repeat, and PingPong).
Loop Delay: Time delay (in seconds) between loops.
Loop Count: Number of times to loop. For infinite looping, use -1 or connect the out socket of this node to its own in and use any positive value.
Output Value (out): Current interpolated value.")]
[FriendlyName("Lerp Float")]
public class uScript_LerpFloat : uScriptLogic
{
    /// <summary>
    /// Target value set by Begin; it is copied into _lastPosition once the gap drops below
    /// _accuracy.
    /// </summary>
    private float m_End;

    public uScript_LerpFloat()
    {
    }

    public bool Interpolating
    {
        get
        {
            return _isRunning;
        }
    }

    public bool Finished
    {
        get
        {
            return !_isRunning;
        }
    }

    public void Begin([FriendlyName("Start Value")] float startValue, [FriendlyName("End Value")] float endValue, [FriendlyName("Delta")] float delta, [FriendlyName("Accuracy")] float accuracy, [FriendlyName("Loop Type"), SocketState(false, false)] uScript_Lerper.LoopType loopType, [FriendlyName("Loop Delay"), SocketState(false, false)] float loopDelay, [FriendlyName("Loop Count"), SocketState(false, false)] int loopCount, [FriendlyName("Output Value")] out float currentValue)
    {
        this._accuracy = accuracy;
        this._delta = delta;
        this._lastPosition = startValue;
        this.m_End = endValue;
        this._isRunning = true;
        currentValue = startValue;
    }

    [Driven]
    public bool Driven(out float currentValue)
    {
        if (this._isRunning)
        {
            // The check runs before the step, so the finishing call outputs the exact target and
            // returns true. With an accuracy of zero or less it never passes and the node keeps
            // running.
            if (Mathf.Abs(this._lastPosition - this.m_End) < this._accuracy)
            {
                this._lastPosition = this.m_End;
                this._isRunning = false;
                currentValue = this._lastPosition;

                return true;
            }

            // Mathf.Lerp clamps Time.deltaTime * _delta to 0..1; for example 0.02 * 5 = 0.1 moves
            // 0 toward 10 to 1 on one call, then to 1.9 on the next.
            this._lastPosition = Mathf.Lerp(this._lastPosition, this.m_End, Time.deltaTime * this._delta);
        }

        currentValue = this._lastPosition;
        return this._isRunning;
    }

    private float _accuracy;
    private float _delta;
    private bool _isRunning;
    private float _lastPosition;
}
