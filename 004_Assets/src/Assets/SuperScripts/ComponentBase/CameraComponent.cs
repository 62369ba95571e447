/*
 * Runs timed camera filter components on the current player's main camera and keeps the camera
 * view within map bounds. pool holds one CameraFilter per filter type with its remaining time.
 * AddEffect and KeepEffect add the component on first use and otherwise only refresh the time.
 * Execute counts the time down and destroys the component once it drops below zero. Each Execute
 * also sets the orthographic size from the current item type and offsets the camera so it stops at
 * bounds read from two "mapSize" tagged objects.
 */
using System.Linq;
using UnityEngine;
using System;
using System.Collections.Generic;

public class CameraComponent : SuperComponent<AnimatedObject>
{
    List<CameraFilter> pool = new List<CameraFilter>();
    
    /// <summary>
    /// Holds minimum x, maximum x, minimum y and maximum y. It stays at ±100 unless exactly two
    /// markers are found.
    /// </summary>
    Vector4 size = new Vector4(-100f, 100f, -100f, 100f);
    public CameraComponent(AnimatedObject owner) : base(owner)
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("mapSize");
        if(objs.Length == 2)
        {
            Vector3 a1 = objs[0].transform.position;
            Vector3 a2 = objs[1].transform.position;
            size.x = a1.x > a2.x ? a2.x : a1.x;
            size.y = a1.x < a2.x ? a2.x : a1.x;
            size.z = a1.y > a2.y ? a2.y : a1.y;
            size.w = a1.y < a2.y ? a2.y : a1.y;
        }
    }

    public override void Execute()
    {
        for (int i = 0; i < pool.Count; i++)
        {
            // Counts down by frame time. Below zero the filter component is destroyed, which also
            // handles entries that RemoveEffect set to -1.
            pool[i].times -= Time.deltaTime;
            if (pool[i].times < 0)
            {
                var c = Player.Current.mainCamera.gameObject.GetComponent(pool[i].filter);
                if (c != null)
                {
                    UnityEngine.Object.Destroy(c);
                }
                pool.RemoveAt(i);
            }
        }
        // The Watch item doubles the view size from 4 to 8, and a pushes the camera a further 7.1
        // inward when it is clamped horizontally.
        float a = 0f;
        if (ItemController.itemType == Cafe.GameEnum.ItemType.Watch)
        {
            Player.Current.mainCamera.orthographicSize = 8f;
            a = 7.1f;
        }
        else
            Player.Current.mainCamera.orthographicSize = 4f;
        var b = Player.Current.transform.position;
        // The default offset sits 30 units back on z. For example, with minimum x at -20 and the
        // player at x -25 without Watch, c1.x becomes 5, shifting the view back inside the bound.
        var c1 = new Vector3(0f, 0f, -30f);
        if (b.x < size.x)
            c1.x = size.x - b.x + a;
        if (b.x > size.y)
            c1.x = size.y - b.x - a;
        if (b.y < size.z)
            c1.y = size.z - b.y;
        if (b.y > size.w)
            c1.y = size.w - b.y;
        Player.Current.mainCamera.transform.localPosition = c1;
    }

    private bool AddPool(Type filter, float time)
    {
        // Returns true only when a new entry is added, so AddEffect adds the component once. An
        // existing entry has its time replaced, not extended.
        if (pool.Count(c => c.filter == filter) == 0)
        {
    		pool.Add(new CameraFilter(filter, time));
            return true;
        }
        else
        {
            pool.FirstOrDefault(c => c.filter == filter).times = time;
            return false;
        }
    }

    public void RemoveEffect(Type filter)
    {
        CameraFilter camera = pool.FirstOrDefault(f => f.filter == filter);
        if (camera != null)
        {
            // Setting the time to -1 makes the next Execute destroy the component and drop the
            // entry.
            camera.times = -1;
        }
    }

    public void ClearEffect()
    {
        // Destroys every filter component now and empties the pool, without waiting for Execute.
        foreach (CameraFilter cf in pool)
        {
            var c = Player.Current.mainCamera.gameObject.GetComponent(cf.filter);
            if (c != null)
            {
                UnityEngine.Object.Destroy(c);
            }
        }
        pool.Clear();
    }
    public void AddEffect(Type filter, float time)
    {
        if (AddPool(filter, time))
            Player.Current.mainCamera.gameObject.AddComponent(filter);
    }

    /// <summary>
    /// Each call keeps the filter for another 0.2 s, so it must be called about every frame to stay
    /// on.
    /// </summary>
    public void KeepEffect(Type filter)
    {
        if (pool.Count(c => c.filter == filter) == 0)
        {
            pool.Add(new CameraFilter(filter, 0.2f));
            Player.Current.mainCamera.gameObject.AddComponent(filter);
        }
        else
        {
            pool.FirstOrDefault(c => c.filter == filter).times = 0.2f;
        }
    }

    public override void Recovery()
    {
    }

    
}
/// <summary>
/// A filter type paired with its remaining seconds. The constructor always overwrites the MaxValue
/// default.
/// </summary>
public class CameraFilter
{
    public Type filter;
    public float times = float.MaxValue;

    public CameraFilter(Type filter, float times)
    {
        this.filter = filter;
        this.times = times;
    }
}
