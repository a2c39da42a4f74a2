// Stand-in for the Spine runtime 3.6 (spine-csharp): skeleton data without art; every animation the game names exists and lasts Animation.DefaultDuration.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        /// <summary>Length of an animation whose data is not shipped.</summary>
        internal const float DefaultDuration = 1f;

        internal Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; internal set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class EventData
    {
        internal EventData(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Event
    {
        internal Event(EventData data)
        {
            Data = data;
        }

        public EventData Data { get; private set; }

        public override string ToString()
        {
            return Data.Name;
        }
    }

    public class SkeletonData
    {
        readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();
        readonly Dictionary<string, EventData> events = new Dictionary<string, EventData>();

        /// <summary>The animation of that name (made on first use: the skeleton files are not shipped).</summary>
        public Animation FindAnimation(string animationName)
        {
            if (animationName == null)
            {
                throw new ArgumentNullException("animationName");
            }
            Animation animation;
            if (!animations.TryGetValue(animationName, out animation))
            {
                animation = new Animation(animationName, Animation.DefaultDuration);
                animations.Add(animationName, animation);
            }
            return animation;
        }

        /// <summary>The event of that name (made on first use), the same object each time.</summary>
        public EventData FindEvent(string eventDataName)
        {
            if (eventDataName == null)
            {
                throw new ArgumentNullException("eventDataName");
            }
            EventData eventData;
            if (!events.TryGetValue(eventDataName, out eventData))
            {
                eventData = new EventData(eventDataName);
                events.Add(eventDataName, eventData);
            }
            return eventData;
        }
    }

    public class AnimationStateData
    {
        internal AnimationStateData(SkeletonData skeletonData)
        {
            if (skeletonData == null)
            {
                throw new ArgumentNullException("skeletonData");
            }
            SkeletonData = skeletonData;
        }

        internal SkeletonData SkeletonData { get; private set; }

        public struct AnimationPair
        {
        }
    }

    public class Skeleton
    {
        string skin;

        internal Skeleton(SkeletonData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            Data = data;
        }

        public SkeletonData Data { get; private set; }

        /// <summary>Switches to the named skin (null for none).</summary>
        public void SetSkin(string skinName)
        {
            skin = skinName;
        }

        /// <summary>Puts slots back to their setup pose; there is no pose to reset without art.</summary>
        public void SetSlotsToSetupPose()
        {
        }
    }
}
