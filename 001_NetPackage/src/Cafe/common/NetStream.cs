/*
 * Sequential reader over a received byte buffer. A single cursor advances by the size of each
 * value read, so calls must follow the field order of the data. Numbers are decoded with
 * BitConverter and strings as fixed-width UTF-8 fields.
 */
using System;
using System.Text;

namespace Cafe
{
	#region NetStream
	public class NetStream
	{
		#region
		private readonly byte[] _data;
		private int _cursor;

		public NetStream(byte[] data)
		{
			_data = data;
			_cursor = 0;
		}

		/// <summary>
		/// Returns the cursor as it was before advancing: at 4, step(2) moves the cursor to 6 and
		/// returns 4.
		/// </summary>
		private int step(int s)
		{
			_cursor += s;
			return _cursor - s;
		}
		#endregion

		#region
		public byte ReadByte()
		{
			return _data[step(1)];
		}

		public byte[] ReadByteArray(int len)
		{
			var res = new byte[len];
			for (int i = 0; i < len; i++)
				res[i] = ReadByte();
			return res;
		}

		public ushort ReadUInt16()
		{
			// BitConverter uses the host machine's byte order, so on little-endian hosts
			// multi-byte values are read as little-endian.
			return BitConverter.ToUInt16(_data, step(2));
		}

		public ushort[] ReadUInt16Array(int len)
		{
			var res = new ushort[len];
			for (int i = 0; i < len; i++)
				res[i] = ReadUInt16();
			return res;
		}

		public int ReadInt32()
		{
			return BitConverter.ToInt32(_data, step(4));
		}

		public int[] ReadInt32Array(int len)
		{
			var res = new int[len];
			for (int i = 0; i < len; i++)
				res[i] = ReadInt32();
			return res;
		}

		public uint ReadUInt32()
		{
			return BitConverter.ToUInt32(_data, step(4));
		}

		public uint[] ReadUInt32Array(int len)
		{
			var res = new uint[len];
			for (int i = 0; i < len; i++)
				res[i] = ReadUInt32();
			return res;
		}

		public ulong ReadUInt64()
		{
			return BitConverter.ToUInt64(_data, step(8));
		}

		public ulong[] ReadUInt64Array(int len)
		{
			var res = new ulong[len];
			for (int i = 0; i < len; i++)
				res[i] = ReadUInt64();
			return res;
		}

		public string ReadUTF8(int len)
		{
			string tmp = Encoding.UTF8.GetString(_data, step(len), len);
			// The field always consumes len bytes, and the text ends at the first NUL, so any
			// padding after it is dropped.
			int eos = tmp.IndexOf('\0');
			string str = eos >= 0 ? tmp.Substring(0, eos) : tmp;
			return str;
		}
		#endregion

	}
	#endregion
}
