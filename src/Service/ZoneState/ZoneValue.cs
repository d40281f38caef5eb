/*
 * Zone state values that report changes through Update. ZoneValue holds a plain value plus a dirty
 * flag, so Update reports each SetValue once. ZoneStateValueTimer drives its value through a
 * cycle: a delay, a fade in to 1, a hold at 1 and a fade out to 0. It advances on each Update(dt)
 * call and carries leftover time into the next phase. Both return a tuple of (still active,
 * changed this step, just left the delay).
 */
using System;
using UnityEngine;

namespace Service.ZoneState
{
    public class ZoneValue
    {
        [OdinSerializer.OdinSerialize]
        protected ZoneState zoneState;
        public ZoneState ZoneState
        {
            get
            {
                return zoneState;
            }
        }

        [OdinSerializer.OdinSerialize]
        protected double value;

        public ZoneValue(ZoneState stateId, float value)
        {
            this.zoneState = stateId;
            this.value = value;
            this.isDirty = true;
        }

        public virtual float GetValue()
        {
            return (float)this.value;
        }

        public void SetValue(float value)
        {
            this.value = value;
            this.isDirty = true;
        }

        [OdinSerializer.OdinSerialize]
        private bool isDirty;

        /// <summary>
        /// Reports the dirty flag once and clears it, so a SetValue shows up as a change in exactly
        /// one Update. New values start dirty, so the first Update reports a change.
        /// </summary>
        public virtual (bool, bool, bool) Update(float dt)
        {
            var changed = this.isDirty;
            this.isDirty = false;
            return (true, changed, false);
        }

    }

    [Serializable]
    public class ZoneStateValueTimer : ZoneValue
    {
        public enum ZoneValueState
        {
            increasing,
            keeping,
            decreasing,
            finished,
            delayed
        }

        /// <summary>
        /// Indexed by the enum's integer value, so its order must match ZoneValueState: increasing
        /// → keeping → decreasing → finished → delayed → increasing.
        /// </summary>
        private static readonly ZoneValueState[] NextState =
        {
            ZoneValueState.keeping,
            ZoneValueState.decreasing,
            ZoneValueState.finished,
            ZoneValueState.delayed,
            ZoneValueState.increasing
        };

        [OdinSerializer.OdinSerialize]
        private ZoneValueState state;
        [UnityEngine.HideInInspector]
        public ZoneValueState State
        {
            get
            {
                return this.state;
            }
        }

        public float TimeLeftForCurrentState
        {
            get
            {
                return this.timeLeft;
            }
        }

        public float delay;
        [OdinSerializer.OdinSerialize]
        private float timeLeft;
        
        [Tooltip("The time this Timer needs to fade to 1. Use 0 for immediately")]
        public float fadeInTime;
        [Tooltip("The time this Timer keeps the 1-value")]
        public float keepTime;
        [Tooltip("The time this Timer needes to fade from 1 to 0")]
        public float fadeOutTime;

        [OdinSerializer.OdinSerialize]
        private double currentFactor;

        /// <summary>
        /// Use SetValue to set the value of the ZoneStateValueTimer
        /// </summary>
        public ZoneStateValueTimer(ZoneState zoneState, float delay, float fadeInTime, float keepTime, float fadeOutTime) : base(zoneState, 0f)
        {
            this.delay = delay;
            this.fadeInTime = fadeInTime;
            this.fadeOutTime = fadeOutTime;
            this.keepTime = keepTime;

            // A negative keepTime shrinks both fades so their total equals fadeIn + keep +
            // fadeOut. Example: 4, -2 and 6 give factor 8 / 10 = 0.8, so fades of 3.2 and 4.8 and
            // no hold.
            if(keepTime < 0f)
            {
                var factor = (fadeInTime + keepTime + fadeOutTime) / (fadeInTime + fadeOutTime);
                this.fadeInTime *= factor;
                this.fadeOutTime *= factor;
                this.keepTime = 0f;
            }

            if (delay > 0f)
            {
                SetStateValues(ZoneValueState.delayed);
            }
            else
            {
                // Checks the constructor argument, so a zero fade-in starts straight in keeping at
                // value 1.
                if (fadeInTime == 0f)
                {
                    SetStateValues(ZoneValueState.keeping);
                }
                else
                {
                    SetStateValues(ZoneValueState.increasing);
                }
            }
        }

        private ZoneValueState GetNextState()
        {
            return ZoneStateValueTimer.NextState[(int)this.state];
        }
        

        /// <summary>
        /// Durations are added to timeLeft rather than assigned, so the negative overshoot from the
        /// previous phase shortens the new one; only delayed assigns. The finished case changes
        /// value and timeLeft but not state, which Update has already set.
        /// </summary>
        private void SetStateValues(ZoneValueState newState)
        {
            switch (newState)
            {
                case ZoneValueState.delayed:
                    this.currentFactor = 0;
                    this.timeLeft = this.delay;
                    this.state = ZoneValueState.delayed;
                    break;
                case ZoneValueState.increasing:
                    // The value rises at 1 / fadeInTime per time unit, reaching 1 after
                    // fadeInTime.
                    this.currentFactor = 1f / this.fadeInTime;
                    this.timeLeft += this.fadeInTime;
                    this.state = ZoneValueState.increasing;
                    break;
                case ZoneValueState.keeping:
                    this.currentFactor = 0;
                    this.value = 1;
                    this.state = ZoneValueState.keeping;
                    this.timeLeft += this.keepTime;
                    break;
                case ZoneValueState.decreasing:
                    this.currentFactor = -1f / this.fadeOutTime;
                    this.timeLeft += this.fadeOutTime;
                    this.state = ZoneValueState.decreasing;
                    this.value = 1;
                    break;
                case ZoneValueState.finished:
                    this.value = 0;
                    this.timeLeft = 0;
                    break;

            }
        }

        public override (bool, bool, bool) Update(float dt)
        {
            this.timeLeft -= dt;
            var dirty = this.timeLeft > 0;

            bool stateHasChanged = false;
            bool isFinished = false;

            if (!dirty)
            {
                var oldState = state;
                stateHasChanged = true;

                this.state = GetNextState();
                // Zero-length fades are skipped. A zero keepTime is not skipped; that hold lasts
                // until the next Update.
                if(this.state == ZoneValueState.increasing && this.fadeInTime == 0f)
                {
                    this.state = GetNextState();
                }
                if(this.state == ZoneValueState.decreasing && this.fadeOutTime == 0f)
                {
                    this.state = GetNextState();
                }

                // True only on the step that leaves delayed for an active phase.
                isFinished = oldState == ZoneValueState.delayed && this.state != ZoneValueState.finished;
                // This is the overshoot past the old phase's end, applied to the new phase below.
                // Example: timeLeft 0.5 and dt 2 leave -1.5; with fadeInTime 10, the new phase
                // gets timeLeft 8.5 and value 0.15.
                dt = -this.timeLeft;

                SetStateValues(this.state);

                // If Update is called again after finishing, NextState wraps to delayed and the
                // cycle restarts.
                if (this.state == ZoneValueState.finished)
                {
                    return (false, true, false);
                }
            }

            // Only one transition happens per call. An overshoot longer than the new phase leaves
            // timeLeft at or below 0, and the next call transitions again.
            this.value += (dt * currentFactor);

            return (true, stateHasChanged || this.currentFactor != 0, isFinished);
        }
    }
}
