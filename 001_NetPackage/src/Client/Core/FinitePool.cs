/*
 * Stores objects in a fixed table of 8000 slots and hands out integer ids for them. Free slot
 * indices sit on a stack, and a per-slot reuse counter is folded into each id, so an id whose slot
 * was freed and refilled no longer resolves. AddElement pops a free index, while RemoveElement and
 * Clear push indices back. Check, GetElement and RemoveElement validate an id by rebuilding it
 * from its slot.
 */
using System;
using System.Collections.Generic;

namespace Cafe.Core
{
    public class FinitePool<T>
    {
        /// <summary>
        /// Stack of free indices; Pop returns -1 when it is empty, and Push grows the array by 8000
        /// entries when it is full.
        /// </summary>
        private class Recycle
        {
            private static int _default_size = 8000;

            //data array,for output
            private int[] _array = new int[_default_size];
            //recycle position,for input
            private int _count = 0;

            public void Push(int idx)
            {
                if (_count >= _array.Length)
                {
                    int[] arr = new int[_array.Length + _default_size];
                    _array.CopyTo(arr, 0);
                    _array = arr;
                }

                _array[_count++] = idx;
            }

            public int Pop()
            {
                return _count > 0 ? _array[--_count] : -1;
            }

            public bool Empty()
            {
                return _count == 0;
            }

            public int Count
            {
                get
                {
                    return _count;
                }
            }
        }

        //缓冲区尺寸
        private static int _size = 8000;

        private T[] _elements;//数据数组
        private int[] _reuse;//位置复用次数
        private Recycle _recycle = new Recycle();//回收栈结构

        public FinitePool()
        {
            _elements = new T[_size];
            _reuse = new int[_size];

            // Indices are pushed from 7999 down to 0, so slot 0 is on top and is handed out first.
            for (int i = _size; i > 0; --i)
            {
                _recycle.Push(i - 1);
            }
        }

        /// <summary>
        /// Id = reuse count × 8000 + index, for occupied slots only; slot 5 gives 8005 on its first
        /// use and 16005 on its second.
        /// </summary>
        private int indexToId(int index)
        {
            return index < _size && _elements[index] != null ?
                _reuse[index] * _size + index : -1;
        }
        private int idToIndex(int id)
        {
            // Every issued id is at least 8000, so zero and negative ids fail here. A stale 8005
            // maps to slot 5 but fails once that slot reports 16005.
            if (id > 0)
            {
                int idx = id % _size;
                return (indexToId(idx) == id) ? idx : -1;
            }
            return -1;
        }

        public bool Check(int id)
        {
            return (idToIndex(id) >= 0) ? true : false;
        }

        public int AddElement(T element)
        {
            int idx = _recycle.Pop();
            // Free slots are null, so T should be a reference or nullable type. When the pool is
            // full, Pop returns -1 and so does this call.
            if (idx >= 0 && idx < _size && _elements[idx] == null)
            {
                _elements[idx] = element;
                _reuse[idx]++;

                return indexToId(idx);
            }

            return -1;
        }

        public T RemoveElement(int id)
        {
            int idx = idToIndex(id);
            if (idx >= 0 && idx < _size && _elements[idx] != null)
            {
                T obj = _elements[idx];
                // The reuse count is kept, so the next element in this slot gets a different id.
                _elements[idx] = default(T);
                _recycle.Push(idx);
                return obj;
            }

            return default(T);
        }

        public T GetElement(int id)
        {
            int idx = idToIndex(id);
            return idx >= 0 && idx < _size && _elements[idx] != null ?
                _elements[idx] : default(T);
        }

        public T[] ToArray()
        {
            // Returns null rather than an empty array when nothing is stored; otherwise elements
            // come out in slot order.
            if (Count > 0)
            {
                T[] lst = new T[Count];
                int i = 0;
                foreach (T val in _elements)
                {
                    if (val != null)
                    {
                        lst[i++] = val;
                    }
                }
                return lst;

            }
            return null;
        }

        public int Count
        {
            get
            {
                return _size - _recycle.Count;
            }
        }

        public bool Empty
        {
            get
            {
                return _size == _recycle.Count;
            }
        }

        public bool Full
        {
            get
            {
                return _recycle.Empty();
            }
        }

        public void Clear()
        {
            // Reuse counters survive Clear, so ids issued before it stay invalid afterwards.
            for (int i = 0; i < _size; ++i)
            {
                if (_elements[i] != null)
                {
                    _elements[i] = default(T);
                    _recycle.Push(i);
                }
            }
        }
    };
}
