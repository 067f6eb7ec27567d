/*
 * Each frame, moves the object Speed units per second along Direction, whatever Direction's
 * length, unless one step exceeds ten times that length.
 */
using UnityEngine;

public class ConstantSpeedMover : MonoBehaviour
{
    public Vector3 Direction;
    public float Speed = 4f;

    void Start()
    {

    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position,transform.position + Direction*10, Speed*Time.deltaTime);
    }
}
