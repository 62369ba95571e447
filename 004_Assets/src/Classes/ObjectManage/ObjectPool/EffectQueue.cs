/*
 * Hands out effects by resource id. It reuses a pooled instance with a matching id and removes it
 * from the queue, or creates a new one when none matches. An empty id yields null, or no callback
 * at all.
 */
using WelvaBex.Managers.Res;
using System;
using System.Linq;
using UnityEngine;

public class EffectQueue<T> : QueuePool<T>
    where T : SuperEffect
{

    public EffectQueue(int limit) : base(limit)
    {
    }

    public T GetEffect(ResId resId)
    {
        if (resId == ResId.Empty)
        {
            return null;
        }
        var effect = Queue.FirstOrDefault(p => p.ResId == resId);
        if (effect != null)
        {
            Queue.Remove(effect);
        }
        else
        {
            effect = SuperEffect.CreateEffect<T>(resId);
        }
        return effect;
    }

    public void GetEffect(ResId resId, Action<T> callBack)
    {
        if (resId == ResId.Empty)
        {
            return;
        }
        var effect = Queue.FirstOrDefault(p => p.ResId == resId);
        if (effect != null)
        {
            Queue.Remove(effect);
            // A pooled hit invokes callBack synchronously; otherwise the call is passed on to
            // CreateEffect.
            callBack(effect);
        }
        else
        {
            SuperEffect.CreateEffect<T>(resId, (asset) => 
            callBack(asset));
        }
    }
}
