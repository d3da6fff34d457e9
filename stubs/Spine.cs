// Stand-in for the Spine runtime (Spine, Spine.Unity), the skeleton renderer: a plain replacement
// that keeps skeletons as data (skin, animation by track, bones by name); it draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Bone
    {
        public string name;
    }

    public class Skeleton
    {
        internal readonly List<Bone> bones = new List<Bone>();
        public string Skin { get; private set; }
        /// <summary>
        /// Stores any name unchecked, unlike Spine, which throws when the skeleton data has no skin
        /// by that name.
        /// </summary>
        public void SetSkin(string skinName) => Skin = skinName;
        /// <summary>
        /// Does nothing in this stub, whereas Spine resets every slot to its setup pose.
        /// </summary>
        public void SetSlotsToSetupPose() { }
        public Bone FindBone(string boneName) => bones.Find(b => b.name == boneName);
    }

    public class AnimationState
    {
        readonly Dictionary<int, string> tracks = new Dictionary<int, string>();
        public void SetAnimation(int trackIndex, string animationName, bool loop) => tracks[trackIndex] = animationName;
        public string Current(int trackIndex) => tracks.TryGetValue(trackIndex, out var a) ? a : null;
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public string[] bones = { "root" };
    }

    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public Skeleton skeleton { get; private set; }
        public Skeleton Skeleton => skeleton;
        public AnimationState state { get; private set; }
        public string AnimationName => state?.Current(0);

        public void Initialize(bool overwrite)
        {
            if (!overwrite && skeleton != null) return;
            skeleton = new Skeleton();
            state = new AnimationState();
            if (skeletonDataAsset != null)
                foreach (var b in skeletonDataAsset.bones) skeleton.bones.Add(new Bone { name = b });
        }
    }
}
