// Stand-in for spine-csharp (Spine runtime): skeleton setup data and its posed instance
// (bones with local rotation, translation and scale; slots). Only what timelines and the
// mesh generators reach.
namespace Spine
{
    public class BoneData
    {
        internal string name;
        internal BoneData parent;
        internal float x, y, rotation, scaleX = 1, scaleY = 1;

        public BoneData(string name, BoneData parent)
        {
            this.name = name;
            this.parent = parent;
        }

        public string Name { get { return name; } }
        public BoneData Parent { get { return parent; } }
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }
    }

    public class Bone
    {
        internal BoneData data;
        internal Bone parent;
        internal float x, y, rotation, scaleX, scaleY;

        public Bone(BoneData data, Bone parent)
        {
            this.data = data;
            this.parent = parent;
            SetToSetupPose();
        }

        public BoneData Data { get { return data; } }
        public Bone Parent { get { return parent; } }
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }

        public void SetToSetupPose()
        {
            x = data.x;
            y = data.y;
            rotation = data.rotation;
            scaleX = data.scaleX;
            scaleY = data.scaleY;
        }

        public override string ToString()
        {
            return data.name;
        }
    }

    public class Slot
    {
        internal string name;
        internal Bone bone;

        public Slot(string name, Bone bone)
        {
            this.name = name;
            this.bone = bone;
        }

        public string Name { get { return name; } }
        public Bone Bone { get { return bone; } }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Setup pose and animations of one skeleton, as loaded from its data file.
    /// </summary>
    public class SkeletonData
    {
        internal ExposedList<BoneData> bones = new ExposedList<BoneData>();
        internal ExposedList<Animation> animations = new ExposedList<Animation>();

        public string Name { get; set; }
        public ExposedList<BoneData> Bones { get { return bones; } }
        public ExposedList<Animation> Animations { get { return animations; } }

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
        internal SkeletonData data;
        internal ExposedList<Bone> bones = new ExposedList<Bone>();
        internal ExposedList<Slot> slots = new ExposedList<Slot>();

        public Skeleton(SkeletonData data)
        {
            this.data = data;
            foreach (BoneData boneData in data.bones)
            {
                Bone parent = null;
                if (boneData.parent != null)
                {
                    foreach (Bone b in bones)
                    {
                        if (b.data == boneData.parent) parent = b;
                    }
                }
                bones.Add(new Bone(boneData, parent));
            }
        }

        public SkeletonData Data { get { return data; } }
        public ExposedList<Bone> Bones { get { return bones; } }
        public ExposedList<Slot> Slots { get { return slots; } }

        public void SetBonesToSetupPose()
        {
            foreach (Bone bone in bones) bone.SetToSetupPose();
        }
    }
}
