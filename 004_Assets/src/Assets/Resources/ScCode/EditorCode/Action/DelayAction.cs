/*
 * Counts down a delay given in milliseconds, one frame at a time, and reports through a
 * ResualtAction when the delay has run out.
 */
using UnityEngine;
using LibMars.Common;
using Cafe;

///  延时行为
public class DelayAction
{
    private ResualtAction _resualt;
    private float _delayTime;

    /// <summary>
    /// The float cast keeps the fraction, so 1500 becomes 1.5 seconds.
    /// </summary>
    protected DelayAction(int id, int delayTime)
    {
        // 毫秒转化为秒
        _delayTime = (float)delayTime / 1000;

        _resualt = new ResualtAction();
        _resualt.Id = id;
        _resualt.IsOver = false;
    }
    /// <summary>
    /// Meant to be called once per frame. Each call subtracts that frame's Time.deltaTime, and
    /// IsOver turns true once the remainder reaches zero or below. The same result object comes
    /// back every time.
    /// </summary>
    public ResualtAction Execute()
    {
        _delayTime -= Time.deltaTime;
        
         if (_delayTime <= 0 )
         {
             _resualt.IsOver = true;
            return _resualt;  
         }
        return _resualt;  
    }
}
