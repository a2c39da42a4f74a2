// Stand-in for the Spine runtime 3.6 (spine-csharp): AnimationState keeps the entry playing on each track and raises its events on the frame clock.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;
        /// <summary>
        /// This stub never raises Event. Spine raises it for each event key that an animation's
        /// timelines pass.
        /// </summary>
        public event TrackEntryEventDelegate Event;

        readonly AnimationStateData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        readonly Queue<Action> queue = new Queue<Action>();
        bool draining;
        float timeScale = 1f;

        /// <summary>
        /// The constructor is internal here, so only this assembly can create one. Spine's
        /// AnimationState constructor is public.
        /// </summary>
        internal AnimationState(AnimationStateData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this.data = data;
        }

        public float TimeScale
        {
            get { return timeScale; }
            set { timeScale = value; }
        }

        /// <summary>Plays the named animation on the track now, replacing what played there.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = FindAnimation(animationName);
            TrackEntry current = ExpandTo(trackIndex);
            if (current != null)
            {
                DisposeNext(current);
                QueueEnd(current);
            }
            TrackEntry entry = NewEntry(trackIndex, animation, loop);
            // The new entry takes over at once. Spine would crossfade from the old entry over the
            // AnimationStateData mix duration, which this stub never reads.
            SetCurrent(trackIndex, entry);
            Drain();
            return entry;
        }

        /// <summary>
        /// Queues the named animation after the track's last entry. delay &lt;= 0 means when the last
        /// entry's current loop ends (plus delay); otherwise delay seconds after the last entry started.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Animation animation = FindAnimation(animationName);
            TrackEntry last = ExpandTo(trackIndex);
            while (last != null && last.next != null)
            {
                last = last.next;
            }
            TrackEntry entry = NewEntry(trackIndex, animation, loop);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                Drain();
            }
            else
            {
                last.next = entry;
                if (delay <= 0)
                {
                    float duration = last.Animation.Duration;
                    // No mix duration is subtracted here. Spine subtracts the mix time between the
                    // two animations, so the next entry starts early enough to crossfade.
                    delay = duration != 0 ? delay + duration * (1 + (int)(last.TrackTime / duration)) : 0;
                }
            }
            entry.Delay = delay;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        public void ClearTrack(int trackIndex)
        {
            TrackEntry current = GetCurrent(trackIndex);
            if (current == null)
            {
                return;
            }
            DisposeNext(current);
            QueueEnd(current);
            tracks[trackIndex] = null;
            Drain();
        }

        /// <summary>Advances every track by delta seconds (scaled by TimeScale and each entry's TimeScale).</summary>
        public void Update(float delta)
        {
            delta *= timeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null)
                {
                    continue;
                }
                float currentDelta = delta * current.TimeScale;
                if (current.Delay > 0)
                {
                    current.Delay -= currentDelta;
                    if (current.Delay > 0)
                    {
                        continue;
                    }
                    currentDelta = -current.Delay;
                    current.Delay = 0;
                }
                float last = current.TrackTime;
                current.TrackTime += currentDelta;
                QueueCompletes(current, last);

                // Queued entries start once the current one has played for their delay.
                TrackEntry next = current.next;
                while (next != null && current.TrackTime >= next.Delay)
                {
                    // the time past the switch, in seconds, carries over to the next entry
                    float overflow = current.TimeScale != 0 ? (current.TrackTime - next.Delay) / current.TimeScale : 0;
                    current.next = null;
                    QueueEnd(current);
                    next.Delay = 0;
                    SetCurrent(i, next);
                    current = next;
                    current.TrackTime = overflow * current.TimeScale;
                    QueueCompletes(current, 0);
                    next = current.next;
                }
            }
            Drain();
        }

        /// <summary>Poses the skeleton (nothing to pose here) and raises the pending events.</summary>
        public bool Apply(Skeleton skeleton)
        {
            if (skeleton == null)
            {
                throw new ArgumentNullException("skeleton");
            }
            Drain();
            foreach (TrackEntry entry in tracks)
            {
                if (entry != null && entry.Delay <= 0)
                {
                    return true;
                }
            }
            return false;
        }

        Animation FindAnimation(string animationName)
        {
            Animation animation = data.SkeletonData.FindAnimation(animationName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + animationName, "animationName");
            }
            return animation;
        }

        TrackEntry ExpandTo(int index)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("trackIndex", "trackIndex must be >= 0.");
            }
            while (tracks.Count <= index)
            {
                tracks.Add(null);
            }
            return tracks[index];
        }

        TrackEntry NewEntry(int trackIndex, Animation animation, bool loop)
        {
            return new TrackEntry(trackIndex, animation, loop);
        }

        void SetCurrent(int index, TrackEntry entry)
        {
            tracks[index] = entry;
            queue.Enqueue(() =>
            {
                entry.OnStart();
                Start?.Invoke(entry);
            });
        }

        void QueueEnd(TrackEntry entry)
        {
            queue.Enqueue(() =>
            {
                entry.OnEnd();
                End?.Invoke(entry);
            });
        }

        void QueueCompletes(TrackEntry entry, float lastTime)
        {
            float duration = entry.Animation.Duration;
            int count;
            if (duration <= 0)
            {
                count = entry.Loop || lastTime <= 0 ? 1 : 0;
            }
            else if (entry.Loop)
            {
                count = (int)(entry.TrackTime / duration) - (int)(lastTime / duration);
            }
            else
            {
                count = lastTime < duration && entry.TrackTime >= duration ? 1 : 0;
            }
            for (int n = 0; n < count; n++)
            {
                queue.Enqueue(() =>
                {
                    entry.OnComplete();
                    Complete?.Invoke(entry);
                });
            }
        }

        void DisposeNext(TrackEntry entry)
        {
            entry.next = null;
        }

        /// <summary>Raises queued events in order; handlers may set new animations meanwhile.</summary>
        void Drain()
        {
            if (draining)
            {
                return;
            }
            draining = true;
            try
            {
                while (queue.Count > 0)
                {
                    queue.Dequeue()();
                }
            }
            finally
            {
                draining = false;
            }
        }
    }

    public class TrackEntry
    {
        internal TrackEntry next;

        /// <summary>
        /// Spine's TrackEntry also raises Interrupt, Dispose and Event. This stub has only these
        /// three.
        /// </summary>
        public event AnimationState.TrackEntryDelegate Start;
        public event AnimationState.TrackEntryDelegate End;
        public event AnimationState.TrackEntryDelegate Complete;

        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
            TimeScale = 1f;
        }

        /// <summary>
        /// These are internal fields here. Spine's TrackEntry exposes TrackIndex, Delay and
        /// TrackTime as public properties.
        /// </summary>
        internal int TrackIndex;
        internal float Delay;
        internal float TrackTime;

        public Animation Animation { get; private set; }
        public bool Loop { get; set; }
        public float TimeScale { get; set; }

        internal void OnStart()
        {
            Start?.Invoke(this);
        }

        internal void OnEnd()
        {
            End?.Invoke(this);
        }

        internal void OnComplete()
        {
            Complete?.Invoke(this);
        }

        public override string ToString()
        {
            return Animation == null ? "<none>" : Animation.Name;
        }
    }
}
