using System.Linq;
using Cafe;
using Cafe.Model;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Level spawning from the level's XML (Resources/LevelEditor/SpawnData/802_Data, TriggerData/802_Trigger):
    // entering the level's scene loads its spaces, groups and areas, its triggers spawn their spaces.
    [Collection("host")]
    public class SpawnTests
    {
        [Fact]
        public void EnteringLevel802SpawnsItsFirstSpaceAndItsTriggerTheNext()
        {
            using (var server = Online.InWorld())
            {
                // Level 802 is matched before the change-level answer; that answer loads the
                // scene, which must then ask to begin.
                server.Send("S2C_LEVEL_MATCH", Wire.Pad(40, 802u, 1u, 101u, 1u));
                server.Send("notify_role_change_level_rsp", Online.Body(802u));
                Assert.NotNull(server.Sent("level_play_begin_req"));
                var spawned = SpawnNpcSystem.Instance;
                // Waits up to 5 seconds for space 1's two wolves; on failure the message is the
                // client's log.
                Assert.True(Online.Until(() => spawned.Monsters.Count == 2, 5), string.Join("\n", Online.Log));

                var data = SpawnDataSystem.Instance;
                // Counts from the level's XML: 4 areas, 2 groups and 2 spaces.
                Assert.Equal((4, 2, 2), (data.AreaNpcData.Count, data.GroupNpcData.Count, data.SpaceNpcData.Count));
                Assert.Equal(Cafe.GameEnum.SpawnType.ORDERSPAWN, data.GetSpaceData(2).spawnType);
                // space 1's group: two wolves (units through UnitFactroy, at their areas) and a fence
                var wolves = spawned.Monsters.Values.ToArray();
                Assert.All(wolves, w => Assert.Equal(400003, w.ProtoId));
                Assert.Equal(new[] { (12f, 10f), (13f, 12f) }, wolves.Select(w => (w.UnitObj.transform.position.x, w.UnitObj.transform.position.y)));
                // A wolf's view must be the same NpcController that the unit table holds under its
                // instance id.
                Assert.All(wolves, w => Assert.Same(w.UnitObj.GetComponent<NpcController>(), GameUnit.GetGameUnit((UnitID)w.InstanceId).Entity));
                var fence = spawned.Walls.Values.Single();
                Assert.Equal((400900, 16f, 10f), (fence.ProtoId, fence.UnitObj.transform.position.x, fence.UnitObj.transform.position.y));
                Assert.NotNull(GameObject.Find("SpawnRoot/MonsterRoot/" + fence.UnitObj.name));

                // the second space waits for its trigger: touched, it spawns its wolf, once
                var trigger = GameObject.Find("SpawnRoot/TriggerRoot/Trigger_3002");
                Assert.Equal(new Vector3(18, 11, 0), trigger.transform.position);
                Assert.NotNull(GameObject.Find("SpawnRoot/TriggerRoot/Trigger_3001"));
                // The same trigger is entered twice; the count below stays at 3 (2 + 1), so the
                // second entry spawns nothing.
                trigger.SendMessage("OnTriggerEnter", new GameObject("Walker").AddComponent<BoxCollider>());
                trigger.SendMessage("OnTriggerEnter", new GameObject("Walker").AddComponent<BoxCollider>());
                Assert.Equal(3, spawned.Monsters.Count);
                Assert.Equal(20f, spawned.Monsters.Values.Last().UnitObj.transform.position.x);

                // space 1 is over once its wolves are dead: its fence is taken down
                foreach (var wolf in wolves) wolf.IsDie = true;
                // Flagging both wolves dead is enough to end space 1.
                Assert.True(spawned.GetSpaceMgr(1).SpaceOver);
                // Lets frames run for 0.1 seconds so the fence's removal takes effect before it is
                // looked up.
                Online.Until(() => false, 0.1);
                Assert.Null(GameObject.Find("SpawnRoot/MonsterRoot/" + fence.UnitObj.name));
                // Space 2's wolf is still alive, so that space is not over.
                Assert.False(spawned.GetSpaceMgr(2).SpaceOver);
            }
        }
    }
}
