/*
 * Component whose Start does nothing, so attaching it has no effect.
 */
using UnityEngine;

public class EnterCharSelScene : MonoBehaviour
{
    void Start()
    {
    }
}
