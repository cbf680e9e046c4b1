// Stand-in for spine-csharp (Spine runtime): skeleton setup data and its posed instance
// (bones with local rotation, translation and scale; the slot type, which no skeleton here
// has). Only what timelines and the mesh generators reach.
namespace Spine
{
    public class BoneData
    {
        internal float x, y, rotation, scaleX = 1, scaleY = 1;
    }

    public class Bone
    {
        internal BoneData data;
        internal float x, y, rotation, scaleX, scaleY;

        public Bone(BoneData data)
        {
            this.data = data;
            SetToSetupPose();
        }

        public void SetToSetupPose()
        {
            x = data.x;
            y = data.y;
            rotation = data.rotation;
            scaleX = data.scaleX;
            scaleY = data.scaleY;
        }
    }

    public class Slot
    {
    }

    /// <summary>
    /// Setup pose and animations of one skeleton, as loaded from its data file.
    /// </summary>
    public class SkeletonData
    {
        internal ExposedList<BoneData> bones = new ExposedList<BoneData>();
        internal ExposedList<Animation> animations = new ExposedList<Animation>();

        /// <summary>Null when no animation has that name.</summary>
        public Animation FindAnimation(string animationName)
        {
            foreach (Animation animation in animations)
            {
                if (animation.name == animationName) return animation;
            }
            return null;
        }
    }

    public class Skeleton
    {
        internal ExposedList<Bone> bones = new ExposedList<Bone>();

        public Skeleton(SkeletonData data)
        {
            foreach (BoneData boneData in data.bones)
            {
                bones.Add(new Bone(boneData));
            }
        }
    }
}
