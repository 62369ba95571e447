/*
 * Stores a group id and a one-shot flag. Update clears the flag on its first call and does nothing
 * on later calls.
 */
using UnityEngine;
using LibMars.Common;
using Cafe;

///  刷怪群
public class SpawnGroupAction
{

    private int _groupId;
    private bool _once;
    public SpawnGroupAction(int id, int groupId)
    {
        _once = true;
        _groupId = groupId;
    }
    public void Update()
    {
        if (_once)
        {
            _once = false;
        }
    }
}
