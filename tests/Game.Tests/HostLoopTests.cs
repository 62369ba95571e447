using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The 002 host scripts run by the stand-in's frame loop, in Unity's order.
    [Collection("host")]
    public class HostLoopTests
    {
        [Fact]
        public void GameEntryIsDrivenByTheFrameLoop()
        {
            Host.Reset();
            var go = new GameObject("entry");
            var entry = go.AddComponent<Cafe.Unity.GameEntry>();
            Host.Run(3, 0.1f);
            Assert.Equal(3, Time.frameCount);
            Assert.True(entry.isActiveAndEnabled);
        }
    }
}
