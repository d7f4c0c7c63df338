/*
 * Holds the active AnimationBehavior objects in a list of reusable slots, advancing each one per
 * _Update and setting its slot to null once it reports finished. AddAnimation fills the first null
 * slot or appends, so finished entries are recycled instead of removed, and indexes never shift
 * during an update pass. On disposal, every animation still held gets its onTerminate call and the
 * list is dropped, after which AddAnimation does nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace PRIRORA.Animation
{
    public class AnimationManager : Manager
    {
        private List<AnimationBehavior> m_animationList;
        private bool m_hasInitialized = false;

        protected override void _Initialize(params System.Object[] param)
        {
            this.m_animationList = new List<AnimationBehavior>();
            this.m_hasInitialized = true;
        }

        protected override bool _HasInitialized()
        {
            return this.m_hasInitialized;
        }

        protected override void _Update(System.Single dt)
        {
            if (this.m_animationList == null)
            {
                return;
            }

            // Count is read on every pass, so an animation appended from a callback during this
            // loop is updated in the same frame, while one placed into an earlier null slot waits
            // until the next frame.
            for (int i = 0; i < m_animationList.Count; i++)
            {
                if (this.m_animationList[i] != null)
                {
                    this.m_animationList[i].Update(dt);
                    // Checked right after Update, so a behavior that reaches Finished is released
                    // in the same frame, after its onEnd has run.
                    if (this.m_animationList[i].IsFinished)
                    {
                        this.m_animationList[i] = null;
                    }
                }
            }
        }

        protected override void _Dispose()
        {
            for (int i = 0; i < m_animationList.Count; ++i)
            {
                var anim = this.m_animationList[i];
                // Finished animations were already nulled, so onTerminate runs only for those not
                // yet finished, whether running, paused or not started.
                if (anim != null && anim.onTerminate != null)
                {
                    anim.onTerminate();
                }
            }

            this.m_animationList = null;
        }

        public void AddAnimation(AnimationBehavior animation)
        {
            if (this.m_animationList == null)
            {
                return;
            }

            // Reusing the first free slot keeps the list no longer than the largest number of
            // animations alive at once.
            int slot = this._GetAvailableSlot();
            if (slot == -1)
            {
                this.m_animationList.Add(animation);
            }
            else
            {
                this.m_animationList[slot] = animation;
            }
        }

        public void PauseAllAnimations()
        {
            foreach (var animation in this.m_animationList)
            {
                if (animation != null)
                {
                    animation.Pause();
                }
            }
        }

        private int _GetAvailableSlot()
        {
            for (int i = 0; i < this.m_animationList.Count; ++i)
            {
                if (this.m_animationList[i] == null)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
