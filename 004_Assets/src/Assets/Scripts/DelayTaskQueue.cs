/*
 * Holds delayed callbacks and fires them from Handle. Handle must be called once per frame, since
 * it advances each task's Timer by Time.deltaTime. A task runs once, in the frame its Timer
 * exceeds DelayTime, and is then removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelayTaskQueue
{

    private readonly List<DelayTask> _tasks;

    public DelayTaskQueue()
    {
        _tasks = new List<DelayTask>();
    }

    public void Handle()
    {
        for (var i = 0; i < _tasks.Count; i++)
        {
            var task = _tasks[i];
            task.Timer += Time.deltaTime;

            if (task.Timer > task.DelayTime)
            {
                if (task.Context != null) task.Context();

                // Steps the index back before removing, so the element that slides into slot i is
                // not skipped; Timer is zeroed so the task can be appended again.
                i--;
                task.Timer = 0;
                _tasks.Remove(task);
            }
        }
    }

    public void Clear()
    {
        _tasks.Clear();
    }

    public bool Exist(DelayTask task)
    {
        return _tasks.Exists(p => p.Equals(task));
    }

    public void Append(DelayTask task)
    {
        // Timer is reset before the duplicate check; a task already present is not added a second
        // time.
        task.Timer = 0;
        if (!_tasks.Contains(task))
        {
            _tasks.Add(task);
        }
    }

    public void Append(IEnumerable<DelayTask> tasks)
    {
        foreach (var d in tasks)
        {
            this.Append(d);
        }
    }

    public void Remove(DelayTask task)
    {
        _tasks.Remove(task);
    }
}
