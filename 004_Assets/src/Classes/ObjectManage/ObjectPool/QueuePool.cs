/*
 * Bounded first-in, first-out list of pooled objects; both Append and Remove ignore null.
 */
using System.Collections.Generic;

public class QueuePool<T>
{
    protected readonly int UpperLimit;
    protected readonly LinkedList<T> Queue;
    public QueuePool(int limit)
    {
        UpperLimit = limit;
        Queue = new LinkedList<T>();
    }

    public void Append(T obj)
    {
        if (obj == null)
        {
            return;
        }
        Queue.AddLast(obj);
        // Trimming happens after the add, so the list keeps at most UpperLimit - 1 items: with a
        // limit of 5, adding the fifth removes the first, leaving 4.
        if (Queue.Count >= UpperLimit)
        {
            Queue.RemoveFirst();
        }
    }

    public void Remove(T obj)
    {
        if (obj == null)
        {
            return;
        }
        Queue.Remove(obj);
    }
}
