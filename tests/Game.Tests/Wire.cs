using System;
using Cafe;
using Server;

namespace Game.Tests
{
    // Frames for the game systems' tests: a server push and the event it fires, a request the client put on the wire.
    static class Wire
    {
        /// <summary>A body of `size` bytes: the values first (as Online.Body; byte[] parts as they are), zeros after.</summary>
        public static byte[] Pad(int size, params object[] values)
        {
            var body = new System.Collections.Generic.List<byte>();
            foreach (var v in values) body.AddRange(v as byte[] ?? Online.Body(v));
            // The size must cover the values; otherwise the array length is negative and this
            // throws.
            body.AddRange(new byte[size - body.Count]);
            return body.ToArray();
        }

        /// <summary>Pushes a frame and runs until the event fires; the event, or null after a few seconds.</summary>
        public static GameEvent Push(this StandInServer server, string id, byte[] body, EventID fired)
        {
            GameEvent got = null;
            // A fresh owner, so that Unlisten removes only this listener.
            var owner = new object();
            // Keeps the first event fired; later ones do not replace it.
            GameEvent.Listen(owner, fired, e => got = got ?? e);
            server.Send(id, body);
            Online.Until(() => got != null, 5);
            GameEvent.Unlisten(owner);
            return got;
        }

        /// <summary>Runs until the client has sent a frame with that id; its body, or null after a few seconds.</summary>
        public static byte[] Sent(this StandInServer server, string id)
        {
            byte[] body = null;
            // A zero wait polls without blocking, so Until keeps running the client between polls.
            Online.Until(() => (body = server.WaitFor(id, TimeSpan.Zero)) != null, 5);
            return body;
        }
    }
}
