/*
 * Event under EventID.SightNpcEnter that carries one NPC info id, stored under "npcInfoId" and
 * read back as an int by NpcInfoId.
 */
using Cafe.Core;
using UnityEngine;

namespace Cafe.GameEvents
{
    public class EventSightNpcEnter : GameEvent
    {
        public EventSightNpcEnter(int npcInfoId)
            : base(EventID.SightNpcEnter)
        {
            SetProperty("npcInfoId", npcInfoId);
        }

        public int NpcInfoId
        {
            get
            {
                return GetProperty("npcInfoId").ToInt();
            }
        }
    }
}
