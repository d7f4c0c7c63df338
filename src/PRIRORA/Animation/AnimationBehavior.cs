/*
 * A per-frame state machine for one animation, driven by repeated Update(dt) calls: the first call
 * runs onBegin, later calls run onUpdate while animating, and a Once behavior moves to ending when
 * its accumulated time reaches duration, runs onEnd on the next call and then reports IsFinished.
 * Loop behaviors stay animating until Finish or Delete is called. Pause, Resume, Finish and Delete
 * set the state directly, outside the update cycle.
 */
using System;

namespace PRIRORA.Animation
{
    public class AnimationBehavior
    {
        #region Definition
        public enum Type
        {
            Once = 0,
            Loop,
            Size,
        }

        private enum State
        {
            Initialize,
            Animating,
            Paused,
            Ending,
            Finished,

            Size,
        };

        public delegate void Action();
        public delegate void Frame(float dt);
        #endregion

        /// <summary>
        /// Both initial values are replaced by the constructor.
        /// </summary>
        private Type m_type = Type.Size;
        private State m_state = State.Size;
        private float m_timer = 0f;

        public float duration = 0f;
        public Action onBegin;
        public Action onEnd;
        public Frame onUpdate;
        public Action onTerminate;

        public AnimationBehavior(Type type = Type.Once)
        {
            this.m_timer = 0f;
            this.m_type = type;
            this.m_state = State.Initialize;
        }

        public bool IsFinished
        {
            get { return this.m_state == State.Finished; }
        }

        public bool IsAnimating
        {
            get { return this.m_state == State.Animating; }
        }

        public bool IsLooping
        {
            get { return this.m_type == Type.Loop; }
        }

        /// <summary>
        /// Each call handles one state only. With duration 1 and dt 0.25, call 1 runs onBegin,
        /// calls 2 to 5 run onUpdate, the fifth brings the timer to 1.0 and switches to Ending, and
        /// call 6 runs onEnd and finishes.
        /// </summary>
        public void Update(float dt)
        {
            // Paused and Finished have no case, so Update leaves them unchanged and runs no
            // callbacks.
            switch (this.m_state)
            {
                case State.Initialize:
                    if (this.onBegin != null)
                    {
                        this.onBegin();
                    }
                    this.m_state = State.Animating;
                    break;
                case State.Animating:
                    if (this.onUpdate != null)
                    {
                        this.onUpdate(dt);
                    }

                    switch (this.m_type)
                    {
                        case Type.Loop:
                            break;
                        case Type.Once:
                            // The timer advances after onUpdate, so the last onUpdate still sees
                            // the frame that crosses duration.
                            this.m_timer += dt;
                            if (this.m_timer >= this.duration)
                            {
                                this.m_state = State.Ending;
                            }
                            break;
                    }
                    break;
                case State.Ending:
                    if (this.onEnd != null)
                    {
                        this.onEnd();
                    }
                    this.m_state = State.Finished;
                    break;
            }
        }

        public void Pause()
        {
            this.m_state = State.Paused;
        }

        public void Resume()
        {
            // Moves to Animating from any state, so calling it before the first Update skips
            // onBegin.
            this.m_state = State.Animating;
        }

        public void Finish()
        {
            if (this.m_state == State.Finished)
                return;
            if (this.onUpdate != null)
            {
                // Sends the time not yet elapsed as one final frame, so time-driven onUpdate
                // handlers reach their end value before onEnd runs.
                this.onUpdate(this.duration - this.m_timer);
            }

            if (this.onEnd != null)
            {
                this.onEnd();
            }
            this.m_state = State.Finished;
        }

        public void Delete()
        {
            // Unlike Finish, this runs neither onUpdate nor onEnd; an AnimationManager holding the
            // behavior clears its slot on its next update.
            this.m_state = State.Finished;
        }
    }
}
