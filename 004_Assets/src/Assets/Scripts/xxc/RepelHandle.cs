/*
 * Plain data with no behavior: a flag, a timer, a speed and a direction.
 */
using UnityEngine;
public class RepelHandle
{
    public bool IsFell;
    public float Timer;
    public float Speed;
    public Vector3 RepelDir;
}
