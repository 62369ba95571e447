/*
 * A list of RepelHandle entries with add, remove and clear. Unlike DelayTaskQueue, Add keeps
 * duplicates, and nothing here advances or runs the entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class RepelTaskQueue 
{

    private readonly List<RepelHandle> _handles;

    public RepelTaskQueue()
    {
        _handles = new List<RepelHandle>();
    }
  
    public void Clear()
    {
        _handles.Clear();
    }
    public void Add(RepelHandle task)
    {
        _handles.Add(task);
    }
    public void Add(RepelHandle[] tasks)
    {
        for (int i = 0; i < tasks.Length; i++)
        {
            _handles.Add(tasks[i]);
        }
    }
    public void Remove(RepelHandle task)
    {
        _handles.Remove(task);
    }
}
