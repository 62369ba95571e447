/*
 * Npc is an NpcAttrSet with no added members.
 */
namespace Cafe.Model
{
    public class Npc : NpcAttrSet
    {
    }
}
