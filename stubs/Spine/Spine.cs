// Stand-in for the Spine runtime (Spine, Spine.Unity): nothing is animated or drawn. Blank skeleton
// data has one atlas and 32 skins ("default", "skin1", ...).
using UnityEngine;
using UnityEngine.UI;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items;
    }

    public class Skin
    {
        public Skin(string name) { this.name = name; }
        public string name { get; private set; }
    }

    public class SkeletonData
    {
        public ExposedList<Skin> Skins { get; internal set; }
    }

    public class TrackEntry { }

    public class AnimationState
    {
        /// <summary>
        /// Any name gives a new entry here. Spine's AnimationState throws when the skeleton data
        /// has no animation of that name.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) { return new TrackEntry(); }
    }

    public class Skeleton
    {
        /// <summary>
        /// Does nothing here. In Spine it sets the skeleton's tint.
        /// </summary>
        public void SetColor(Color color) { }
    }
}

namespace Spine.Unity
{
    public class AtlasAsset : Object { }

    public class SkeletonDataAsset : Object
    {
        SkeletonData data;

        public AtlasAsset[] atlasAssets = { new AtlasAsset { name = "atlas" } };

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (data != null) return data;
            var skins = new Skin[32];
            for (int i = 0; i < skins.Length; i++) skins[i] = new Skin(i == 0 ? "default" : "skin" + i);
            return data = new SkeletonData { Skins = new ExposedList<Skin> { Items = skins } };
        }
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public AnimationState state { get; } = new AnimationState();
        public Skeleton skeleton { get; } = new Skeleton();

        public void Initialize(bool overwrite) { }

        /// <summary>The length of an animation in seconds: one second, the data being blank.</summary>
        public float getAnimTime(string animationName) { return 1f; }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public AnimationState AnimationState { get; } = new AnimationState();
    }
}
