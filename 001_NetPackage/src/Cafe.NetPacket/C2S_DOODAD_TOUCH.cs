/*
 * Builds the C2S_DOODAD_TOUCH request by writing the given doodad id into the stream.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class C2S_DOODAD_TOUCH : RequestStream
	{
		public uint doodadId;
		public C2S_DOODAD_TOUCH(uint doodadId) : base(ID.C2S_DOODAD_TOUCH)
		{
			this.Write(doodadId);
		}
	}
}
