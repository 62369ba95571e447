/*
 * Static facade over the NetSystem singleton and GameEvent. Connect, Disconnect and Send do
 * nothing when no NetSystem exists; Connect then returns false and Send returns 0. Packet
 * listeners are registered as game events whose id is the packet id offset by 10000.
 */
namespace Cafe
{
    public static class Net
    {
        private const int PacketEventBase = 10000;

        private static EventID ToEventID(Cafe.NetPacket.ID id)
        {
            // Example: packet id 5 maps to event id 10005.
            return (EventID)(PacketEventBase + (int)id);
        }

        public static bool Connect(string server, int port)
        {
            var net = GameSystem.Singleton<NetSystem>.Current;
            return net != null ? net.Connect(server, port) : false;
        }

        public static void Disconnect()
        {
            var net = GameSystem.Singleton<NetSystem>.Current;
            if (net != null)
            {
                net.Disconnect();
            }
        }

        public static int Send(Cafe.NetPacket.IRequest packet)
        {
            var net = GameSystem.Singleton<NetSystem>.Current;
            // Returns 0 when no NetSystem exists and otherwise passes on whatever NetSystem.Send
            // returns.
            return net != null ? net.Send(packet) : 0;
        }

        public static void Listen(Cafe.NetPacket.ID id, GameEvent.EventDelegate handler)
        {
            GameEvent.Listen(ToEventID(id), handler);
        }

        /// <summary>
        /// Both overloads that take a listener pass the owner on to GameEvent, and Unlisten(object)
        /// later uses it to drop that owner's registrations.
        /// </summary>
        public static void Listen(object listener, Cafe.NetPacket.ID id, GameEvent.EventDelegate handler)
        {
            GameEvent.Listen(ToEventID(id), handler, listener);
        }

        public static void Listen(Cafe.NetPacket.ID id, GameEvent.EventDelegate handler, object listener)
        {
            GameEvent.Listen(ToEventID(id), handler, listener);
        }

        public static void Unlisten(Cafe.NetPacket.ID id, GameEvent.EventDelegate handler)
        {
            GameEvent.Unlisten(ToEventID(id), handler);
        }

        public static void Unlisten(object listener)
        {
            GameEvent.Unlisten(listener);
        }
    }
}
