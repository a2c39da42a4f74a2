// Stand-in for the Spine runtime 3.6 (spine-unity): skeleton components that keep the skeleton and its animation state and render nothing.
using UnityEngine;

namespace Spine.Unity
{
    public interface ISkeletonComponent
    {
        Skeleton Skeleton { get; }
    }

    public class SkeletonRenderer : MonoBehaviour, ISkeletonComponent
    {
        [System.NonSerialized] public Skeleton skeleton;
        [System.NonSerialized] public bool valid;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        public virtual void Awake()
        {
            Initialize(false);
        }

        /// <summary>Builds the skeleton (from blank data: the skeleton files are not shipped).</summary>
        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            // spine-unity builds from skeletonDataAsset and leaves valid false when that asset is
            // missing; this stub always marks the blank skeleton valid.
            skeleton = new Skeleton(new SkeletonData());
            valid = true;
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [System.NonSerialized] public Spine.AnimationState state;

        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            base.Initialize(overwrite);
            state = new Spine.AnimationState(new AnimationStateData(skeleton.Data));
        }

        public virtual void Update()
        {
            if (!valid)
            {
                return;
            }
            // Unlike spine-unity, no timeScale scales the delta here, and no world transforms are
            // updated nor update callbacks raised after Apply.
            state.Update(Time.deltaTime);
            state.Apply(skeleton);
        }
    }

    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic, ISkeletonComponent
    {
        Skeleton skeleton;
        Spine.AnimationState state;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public bool IsValid
        {
            get { return skeleton != null; }
        }

        protected override void Awake()
        {
            base.Awake();
            if (!IsValid)
            {
                Initialize(false);
            }
        }

        /// <summary>Builds the skeleton and its animation state (from blank data).</summary>
        public void Initialize(bool overwrite)
        {
            if (IsValid && !overwrite)
            {
                return;
            }
            skeleton = new Skeleton(new SkeletonData());
            state = new Spine.AnimationState(new AnimationStateData(skeleton.Data));
        }

        public virtual void Update()
        {
            if (!IsValid)
            {
                return;
            }
            state.Update(Time.deltaTime);
            state.Apply(skeleton);
        }
    }
}
