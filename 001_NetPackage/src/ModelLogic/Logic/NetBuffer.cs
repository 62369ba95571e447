using System;
using Cafe.Core;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
    public class NetBuffer : Cafe.Core.ByteRingBuffer
    {
	    public NetBuffer(): base(10240)
	    {
	   	}
	   	
		/// <summary>
		/// Reads the next complete packet from the buffer.
		/// </summary>
		/// <returns>The packet, or null if no complete packet is available.</returns>
		public IPacket Pick()
		{
			byte[] buffer = GetBytes();
			if (buffer == null || buffer.Length < 12) return null;
			
			uint length = BitConverter.ToUInt32(buffer, 0);
			if (buffer.Length < length  || length < 12) {
				Log.Debug("[net] recv: len={0}, data={1}, {2}", length, buffer.Length, this.ToString());
				return null;
			}
			
			int offset = 4;
			
			// protocal id;
			UInt32 id = BitConverter.ToUInt32(buffer, offset);
			ID pakID = (ID)id;
			
			// skip header
			Pop(12);		

			// packet body
			byte[] buf;
            Pop(out buf, (int)length - 12);

            return Factory.CreatePacket(pakID, buf);
        }

    }
}
