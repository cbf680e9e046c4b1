// Stand-in for spine-unity (Spine.Unity, Spine.Unity.Modules): skeleton components that hold a
// Spine.AnimationState, play the animation named by AnimationName and advance it each frame of
// the engine's loop (Complete/End events come from the state). Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public interface ISkeletonAnimation
    {
    }

    public class SubmeshedMeshInstructions
    {
    }

    public class SubmeshedMesh
    {
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);

        public Skeleton skeleton;
        protected SkeletonData skeletonData;

        public virtual void Initialize(bool overwrite)
        {
            if (skeletonData != null && !overwrite)
                return;
            // spine-unity builds the skeleton from its assigned SkeletonDataAsset; this stub
            // builds it from a new SkeletonData with no bones or animations.
            skeletonData = new SkeletonData();
            skeleton = new Skeleton(skeletonData);
        }
    }

    public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation
    {
        public bool loop;
        public float timeScale = 1f;
        AnimationState _state;
        string _animationName;

        public AnimationState state
        {
            get
            {
                if (_state == null)
                    Initialize(false);
                return _state;
            }
        }

        // Setting a name starts it on track 0 with the current loop flag; an empty name clears it.
        public string AnimationName
        {
            get { return _animationName; }
            set
            {
                if (value == _animationName)
                    return;
                _animationName = value;
                if (string.IsNullOrEmpty(value))
                    state.ClearTracks();
                else
                    state.SetAnimation(0, value, loop);
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (_state != null && !overwrite)
                return;
            base.Initialize(true);
            _state = new AnimationState(new AnimationStateData(skeletonData));
        }

        void Update()
        {
            state.Update(Time.deltaTime * timeScale);
            // spine-unity also updates the skeleton's world transform after Apply; this stub does
            // not.
            state.Apply(skeleton);
        }
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        public delegate void UpdateDelegate(SkeletonGraphic skeletonGraphic);

        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;
        Skeleton skeleton;
        AnimationState _state;

        public AnimationState AnimationState
        {
            get
            {
                if (_state == null)
                {
                    SkeletonData data = new SkeletonData();
                    skeleton = new Skeleton(data);
                    _state = new AnimationState(new AnimationStateData(data));
                }
                return _state;
            }
        }

        void Start()
        {
            if (!string.IsNullOrEmpty(startingAnimation))
                AnimationState.SetAnimation(0, startingAnimation, startingLoop);
        }

        void Update()
        {
            AnimationState.Update(Time.deltaTime * timeScale);
            AnimationState.Apply(skeleton);
        }
    }
}

namespace Spine.Unity.Modules
{
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}
