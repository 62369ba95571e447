/*
 * Fixed-capacity circular FIFO queue over an array, with ByteRingBuffer as a byte specialisation.
 * _cursor is the index of the oldest element and _length the count, so elements occupy the slots
 * from _cursor onward, wrapping past the array end; no operation grows the array. Pushes that do
 * not fit store nothing, and pops asking for more than is stored return a default, null or
 * nothing.
 */
using System;

namespace Cafe.Core
{
	public class RingBuffer<T>
	{
		private static int _default_capacity = 1024;
		private static int _default_capacity_min = 16;

		private T[] _data;
		private int _cursor = 0;
		private int _length = 0;

		public RingBuffer()
		{
			AssignBuffer(_default_capacity);
		}

		public RingBuffer(int capacity)
		{
			// Requests below 16 are raised to 16; for example, a capacity of 4 becomes 16.
			AssignBuffer(capacity < _default_capacity_min ? _default_capacity_min : capacity);
		}
		
		private void AssignBuffer(int capacity)
		{
			_cursor = 0;
			_length = 0;
			_data = new T[capacity];
		}

		public int Capacity
		{
			get { return _data.Length; }
		}

		public int Length
		{
			get { return _length; }
		}
		
		public bool Empty
		{
			get { return _length == 0; }
		}
		
		public bool Full
		{
			get { return _length == _data.Length; }
		}

		public void Clear()
		{
			// Only the count is reset; old elements stay in the array until they are overwritten.
			_length = 0;
		}

		public void Push(T data)
		{
			if (_length < _data.Length && _data.Length != 0)
			{
				// The write slot is one past the newest element, wrapped; with capacity 16, cursor
				// 14 and length 3 it is 17 − 16 = 1.
				int push = _cursor + _length;
				if (push >= _data.Length) push -= _data.Length;
				
				_data[push] = data;
				
				_length++;
			}
		}

		public void Push(T[] data)
		{
			Push(data, 0, data.Length);
		}

		public void Push(T[] data, int startIndex)
		{
			Push(data, startIndex, data.Length - startIndex);
		}

		public void Push(T[] data, int startIndex, int count)
		{
			// All-or-nothing: the block is written only if it fits entirely and lies within the
			// source; otherwise nothing is stored.
			if (startIndex >= 0 && count > 0 && startIndex + count <= data.Length && _length + count <= _data.Length && _data.Length != 0)
			{
				int push = _cursor + _length;
				if (push >= _data.Length) 
				{
					push -= _data.Length;
					Array.Copy(data, startIndex, _data, push, count);
					_length += count;
				}
				else if (push + count > _data.Length)
				{
					// Split copy at the array end; with capacity 16, write slot 14 and count 5, a
					// = 2 items go to slots 14–15 and b = 3 go to slots 0–2.
					int a = _data.Length - push;
					int b = count - a;
					
					Array.Copy(data, startIndex, _data, push, a);
					Array.Copy(data, startIndex+a, _data, 0, b);
					
					_length += count;
				}
				else
				{	   
					Array.Copy(data, startIndex, _data, push, count);
					_length += count;
				}
			}
		}

		public T Pop()
		{
			if (_length > 0)
			{
				T data = _data[_cursor];
				
				_cursor++;
				if (_cursor >= _data.Length)
				{
					_cursor -= _data.Length;
				}
				_length--;
				
				return data;
			}
			return default(T);
		}
		
		/// <summary>
		/// Discards elements without reading them; lengths that are zero, negative or larger than
		/// the count do nothing.
		/// </summary>
		public void Pop(int length)
		{
			if (length <= _length && length > 0)
			{
				_cursor += length;
				if (_cursor >= _data.Length)
				{   
					_cursor -= _data.Length;
				}
				_length -= length;
			}
		}

		/// <summary>
		/// Returns the number copied and advances the cursor past them; if fewer than length
		/// elements are stored, data is null and 0 is returned.
		/// </summary>
		public int Pop(out T[] data, int length)
		{
			if (_length >= length)
			{
				data = new T[length];
				if (_cursor + length > _data.Length)
				{
					int a = _data.Length - _cursor;
					int b = length - a;

					Array.Copy(_data, _cursor, data, 0, a);
					Array.Copy(_data, 0, data, a, b);

					_length -= length;
					_cursor = b;
				}
				else 
				{
					Array.Copy(_data, _cursor, data, 0, length);
					_length -= length;
					_cursor += length;
					if (_cursor >= _data.Length)
					{
						_cursor -= _data.Length;
					}
				}
				return data.Length;
			}
			data = null;
			return 0;
		}
		
		public int PopAll(out T[] data)
		{
			return Pop(out data, _length);
		}

		/// <summary>
		/// Returns the position relative to the oldest element, as At uses it, or a negative value
		/// if not found. When the contents wrap, it searches the tail segment first, then the front
		/// segment of _length − capacity + _cursor elements.
		/// </summary>
		public int Find(T match)
		{
			if (_cursor + _length > _data.Length)
			{
				int index = Array.FindIndex(_data, _cursor, c => c.Equals(match));
				if (index >= 0) return index - _cursor;
				if (index < 0)
				{
					index = Array.FindIndex(_data, 0, _length - _data.Length + _cursor, c => c.Equals(match));
				}
				return index < 0 ? index : index + _data.Length - _cursor;
			}
			else 
			{
				int index = Array.FindIndex(_data, _cursor, _length, c => c.Equals(match));
				return index < 0 ? index : index - _cursor;
			}
		}
		
		public T At(int i)
		{
			if (i >= 0 && i < _length && _length > 0)
			{
				i = _cursor + i;
				if (i >= _data.Length)
				{
					i -= _data.Length;
				}
				return _data[i];
			}
			return default(T);
		}

		public T[] ToArray()
		{
			if (_length > 0)
			{
				T[] data = new T[Length];
				if (_cursor + _length > _data.Length)
				{
					int a = _data.Length - _cursor;
					int b = _length - a;

					Array.Copy(_data, _cursor, data, 0, a);
					Array.Copy(_data, 0, data, a, b);
				}
				else
				{
					Array.Copy(_data, _cursor, data, 0, _length);
				}
				return data;
			}
			// An empty buffer yields null, not an empty array.
			return null;
		}

		public override string ToString()
		{
			return string.Format("netbuffer {0} {1}", _cursor, Length);
		}
	}

	public class ByteRingBuffer : RingBuffer<byte>
	{
		public ByteRingBuffer()
			: base()
		{}

		public ByteRingBuffer(int capacity)
			: base(capacity)
		{}

		public byte[] GetBytes()
		{
			return ToArray();
		}
	}
}
