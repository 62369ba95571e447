/*
 * Builds outgoing request packets in a fixed 8 KiB buffer. Each Write appends bytes in the
 * platform's byte order and rewrites the length in the header. Subclasses pass their ID to the
 * protected constructor, write their fields in order, and GetBytes returns only the filled part.
 */
using System;
using System.Linq;
using System.Text;

namespace Cafe.NetPacket
{
    public class RequestStream : IRequest
    {
        readonly Byte[] _data;
        /// <summary>
        /// Next write position, which is also the packet's total length including the header.
        /// </summary>
        Int32 _cursor;

        readonly Int32 _packid;
        public Int32 PackId { get { return _packid; } }

        protected RequestStream(ID id)
        {
            _packid = (Int32)id;

            _data = new Byte[8 * 1024];
            _cursor = 0;

            WritePacketHeader();
        }

        /// <summary>
        /// Header is a UInt32 length, a UInt32 pack id and a UInt32 zero, so the payload starts at
        /// offset 12.
        /// </summary>
        void WritePacketHeader()
        {
            this.Write((UInt32)0);
            this.Write((UInt32)_packid);
            this.Write((UInt32)0);
        }

        /// <summary>
        /// Runs after every write, so the first four bytes always hold the current length; a header
        /// plus one UInt32 gives 16.
        /// </summary>
        void UpdateLength()
        {
            var len = BitConverter.GetBytes((UInt32)_cursor);
            Array.Copy(len, 0, _data, 0, len.Length);
        }

        /// <summary>
        /// Returns a copy of the used bytes, whose length matches the header's length field.
        /// </summary>
        public Byte[] GetBytes()
        {
            var data = new Byte[_cursor];
            Array.Copy(_data, data, _cursor);
            return data;
        }


        public void Write(bool value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(Char value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(Double value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(Single value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(Int32 value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(Int64 value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(Int16 value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(UInt32 value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(UInt64 value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        public void Write(UInt16 value)
        {
            var v = BitConverter.GetBytes(value);
            Write(v, v.Length);
        }

        /// <summary>
        /// Null is written as an empty string, which gives an all-zero field; the UTF-8 bytes are
        /// cut or zero-padded to exactly length bytes.
        /// </summary>
        public void Write(String value, Int32 length)
        {
            if (value == null)
                value = "";

            var v = Encoding.UTF8.GetBytes(value);
            Write(v, length);
        }

        public void Write(Byte value)
        {
            var v = new[] { value };
            Write(v, v.Length);
        }

        /// <summary>
        /// Always advances by length, not by the source size: a 3-byte source with length 5 copies
        /// three bytes and then writes two zeros. Writing past the 8 KiB buffer throws.
        /// </summary>
        public void Write(Byte[] value, Int32 length)
        {
            var v = value;

            //根据要求设置长度
            var l = Math.Min(v.Length, length);
            Array.Copy(v, 0, _data, _cursor, l);

            //填充0
            for (var i = _cursor + l; i < _cursor + length; i++)
            {
                _data[i] = 0;
            }

            _cursor += length;

            UpdateLength();
        }
    }
}
