using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 004 components run by the host loop: messages, Invoke, coroutines, WWW, prefab copies, Destroy.
    [Collection("host")]
    public class EngineLoopTests
    {
        [Fact]
        public void UnlockEffectShowsTheTrueEffectAfterTheParticlesThenGoes()
        {
            Host.Reset();
            var parent = new GameObject("panel");
            var go = new GameObject("unlock");
            go.transform.SetParent(parent.transform);
            go.transform.localScale = new Vector3(2, 2, 2);
            var particles = new GameObject("burst").AddComponent<ParticleSystem>();
            particles.duration = 1f;
            var effect = go.AddComponent<UnlockEffect>();
            effect.obj1 = particles;
            effect.trueEffect = Resources.Load<GameObject>("Effect/unlock_true");

            Host.Run(10, 0.1f);
            Assert.Equal(1, parent.transform.childCount);
            Host.Run(2, 0.1f);
            Assert.Equal(2, parent.transform.childCount);
            var shown = parent.transform.GetChild(1);
            Assert.True(shown.gameObject.activeSelf);
            Assert.Equal(new Vector3(2, 2, 2), shown.localScale);
            Assert.NotNull(shown.Find("glow/core").GetComponent<ParticleSystem>());
            Host.Run(12, 0.1f);
            Assert.True(go == null);
            Assert.Equal(1, parent.transform.childCount);
        }

        [Fact]
        public void AudioLoadFillsTheSourceFromAFileThenCallsBack()
        {
            Host.Reset();
            var file = Path.Combine(Application.temporaryCachePath, "tone.wav");
            File.WriteAllBytes(file, new byte[64]);
            var go = new GameObject("audio");
            var source = go.AddComponent<AudioSource>();
            var loaded = false;
            var loader = go.AddComponent<AudioLoad>();
            loader.StartCoroutine(loader.loadAudio(() => loaded = true, source, "file://" + file));
            for (int i = 0; i < 100 && !loaded; i++) { System.Threading.Thread.Sleep(5); Host.Frame(0.02f); }
            Assert.True(loaded);
            Assert.NotNull(source.clip);
        }
    }
}
