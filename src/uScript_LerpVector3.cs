/*
 * Moves a Vector3 toward a target by a fraction of the remaining offset each frame. Begin records
 * the start, target, rate and tolerance and sets the running flag. Each later Driven call either
 * snaps to the target once the straight-line distance is under the tolerance or steps with
 * Vector3.Lerp. Interpolating and Finished both read that one flag.
 */
using System;
using System.Linq;
using UnityEngine;

[NodeDescription(@"Linearly interpolate a Vector3 over time.
 
Start Value: Starting value to interpolate from.
End Value: Ending value to interpolate to.
Time: Time to take to complete the interpolation (in seconds).
Loop Type: The type of looping to use (available values are None, Repeat, and PingPong).
Loop Delay: Time delay (in seconds) between loops.
Loop Count: Number of times to loop. For infinite looping, use -1 or connect the out socket of this node to its own in and use any positive value.
Output Value (out): Current interpolated value.")]
[NodeAuthor("Detox Studios LLC", "http://www.detoxstudios.com")]
[NodePath("Actions/Math/Interpolation")]
[NodeToolTip("Linearly interpolate a Vector3 over time.")]
[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide#Interpolate_Vector3_Linear")]
[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[FriendlyName("Lerp Vector3")]
public class uScript_LerpVector3 : uScriptLogic
{
    private Vector3 m_End;

    public uScript_LerpVector3()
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

    public void Begin([FriendlyName("Start Value")] Vector3 startValue, [FriendlyName("End Value")] Vector3 endValue, [FriendlyName("Delta")] float delta, [FriendlyName("Accuracy")] float accuracy, [FriendlyName("Loop Type"), SocketState(false, false)] uScript_Lerper.LoopType loopType, [FriendlyName("Loop Delay"), SocketState(false, false)] float loopDelay, [FriendlyName("Loop Count"), SocketState(false, false)] int loopCount, [FriendlyName("Output Value")] out Vector3 currentValue)
    {
        this._accuracy = accuracy;
        this._delta = delta;
        this._lastPosition = startValue;
        this.m_End = endValue;
        this._isRunning = true;
        currentValue = startValue;
    }

    [Driven]
    public bool Driven(out Vector3 currentValue)
    {
        if (this._isRunning)
        {
            // This compares Euclidean distance, so from (0,0,0) to (3,4,0) the gap is 5. The check
            // comes before the step, so the finishing call returns the exact target with true, and
            // a tolerance of zero or less never ends the run.
            if (Vector3.Distance(this._lastPosition, this.m_End) < this._accuracy)
            {
                this._lastPosition = this.m_End;
                this._isRunning = false;
                currentValue = this._lastPosition;

                return true;
            }

            // Vector3.Lerp clamps deltaTime * _delta to 0..1. At 0.1 the point covers a tenth of
            // the remaining offset per call, so it nears the target but need not reach it.
            this._lastPosition = Vector3.Lerp(this._lastPosition, this.m_End, Time.deltaTime * this._delta);
        }

        currentValue = this._lastPosition;
        return this._isRunning;
    }

    private float _accuracy;
    private float _delta;
    private bool _isRunning;
    /// <summary>
    /// A Driven call before any Begin outputs this zero vector and returns false.
    /// </summary>
    private Vector3 _lastPosition = Vector3.zero;
}
