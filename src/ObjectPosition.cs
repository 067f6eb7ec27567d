/*
 * Pairs a world position with a single angle in degrees. The Transform constructor stores the
 * rotation's y Euler angle in Pitch and drops x and z.
 */
using UnityEngine;

public class ObjectPosition
{
    public Vector3 Position;
    public float Pitch;

    public ObjectPosition(Vector3 _pos, float _pitch)
    {
        Position = _pos;
        Pitch = _pitch;
    }

    public ObjectPosition(Transform transform)
    {
        Position = transform.position;
        Pitch = transform.rotation.eulerAngles.y;
    }
}
