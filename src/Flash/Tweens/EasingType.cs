namespace Flash.Tweens
{
    public enum EasingType
    {
        Step,    // No easing, no acceleration
        Linear,  // Linear easing
        /// <summary>
        /// Sine example: at t=0, s=1-cos(0)=0; at t=1, s=1-cos(pi/2)=1.
        /// </summary>
        Sine,    // Sinusoidal easing; s=1-cos(t*(pi/2))
        Quadratic,
        Cubic,
        Quartic,    
        Quintic
    }
}
