// Stand-in for the Spine runtime (Spine, Spine.Unity): a skeleton component that keeps its skin
// and the animation of each track so that they can be read back. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        public string SkinName { get; private set; }
        public void SetSkin(string skinName) => SkinName = skinName;
    }

    public class TrackEntry
    {
        public string AnimationName { get; internal set; }
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) =>
            tracks[trackIndex] = new TrackEntry { AnimationName = animationName };

        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out var entry) ? entry : null;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public float timeScale = 1;
        public Skeleton Skeleton { get; } = new Skeleton();
        public AnimationState state { get; } = new AnimationState();
    }
}
