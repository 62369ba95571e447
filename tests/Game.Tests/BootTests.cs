using System;
using System.Collections.Generic;
using System.Reflection;
using Cafe;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("host")]
    public class BootTests
    {
        [Fact]
        public void SinglePlayBootsEverySystemAndReachesSinglePlay()
        {
            var errors = Play.Run(5, () => new GameObject("SinglePlay").AddComponent<Cafe.Unity.SinglePlay>());

            Assert.True(errors.Count == 0, string.Join("\n", errors));
            Assert.True(Cafe.Game.Current.InState("SinglePlay"));
            var registered = (Dictionary<string, Type>)typeof(GameSystem).GetField("_factory", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Contains("AssetSystem", registered.Keys);
            Assert.Equal(51, registered.Count);
            foreach (var type in registered.Values)
            {
                var system = (GameSystem)type.BaseType.GetProperty("Current").GetValue(null);
                Assert.True(system != null && system.Initialized, type.Name);
            }
        }
    }
}
