/*
 * Turns a per-tick fill amount into discrete overflow events. Each Update adds the fill value,
 * scaled by a curve factor, to the stored amount, returns how many whole bucket sizes have been
 * filled, and keeps the remainder. Sizes and inputs come from three IValueProvider instances,
 * which must be set before Update, UpdateBucketSize or ResetCurrentCurveValue runs. The caller
 * then calls PopConsequence once per overflow, cycling through the consequences list. Being a
 * struct, it must be updated in place, as an array element or through ref, since calls on a copy
 * lose their changes.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Service.Data
{
    [Serializable]
    public struct ResourceShortageBucket
    {
        [StringID(StringIDAttribute.StringIDType.Resource), Tooltip("The resource to be watched")]
        public int resourceID;

        [Header("Bucket Size"), Tooltip("Method to set the max bucket size")]
        public BucketSizeInput bucketSizeInput;

        [Header("Bucket infill"), Tooltip("Method to get the bucketFillValue to be added into the bucket (which is multiplicated with the curve(inputCurveValue)-value")]
        public BucketFillFunction bucketFillFunction;
        [Tooltip("Curve represents the factor to the bucket fill value!")]
        public AnimationCurve bucketFillFactor;
        [Tooltip("Specifies the inputdata for the curve")]
        public BucketSizeCurveInput curveInput;

        [Tooltip("Consequenceslist. One(!) consequence per bucket-overflow.Once the end of the list is reached the consequences start over"), Header("Consequences on bucket overflow")]
        public BucketConsequenceType[] consequences;


        /// <summary>
        /// Index of the next consequence PopConsequence returns; it wraps to 0 after the last.
        /// </summary>
        [HideInInspector]
        public int nextConsequenceIdx;

        [OdinSerializer.OdinSerialize]
        private float currentBucketSize;
        [OdinSerializer.OdinSerialize]
        private float currentCurveFactor;
        [OdinSerializer.OdinSerialize, HideInInspector]
        private float bucketStorageUsed;

        public float CurrentBucketSize
        {
            get
            {
                return this.currentBucketSize;
            }
        }

        public float BucketStroageUsed
        {
            get
            {
                return this.bucketStorageUsed;
            }
        }

        private IValueProvider bucketMaxProvider;
        private IValueProvider curveInputProvider;
        private IValueProvider bucketFillInputProvider;
        private float consumptionTick;

        public void Reset()
        {
            this.bucketStorageUsed = 0;
        }

        public void SetConsumptionTick(float consumptionTick)
        {
            this.consumptionTick = consumptionTick;
        }

        public void SetBucketMaxProvider(IValueProvider bucketMaxProvider)
        {
            this.bucketMaxProvider = bucketMaxProvider;
        }

        public void SetCurveInputProvider(IValueProvider curveInputProvider)
        {
            this.curveInputProvider = curveInputProvider;
        }

        public void SetBucketFillValueProvider(IValueProvider bucketFillValueProvider)
        {
            this.bucketFillInputProvider = bucketFillValueProvider;
        }

        public void UpdateBucketSize()
        {
            this.currentBucketSize = CalculateBucketSize();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private float CalculateBucketSize()
        {
            return this.bucketMaxProvider.GetValue();
        }

        /// <summary>
        /// Evaluates the curve for the current input. Until this runs, or the input reports a
        /// change, currentCurveFactor keeps its stored value, which is 0 for a new struct, so fills
        /// add nothing.
        /// </summary>
        public void ResetCurrentCurveValue()
        {
            var x = curveInputProvider.GetValue();
            this.currentCurveFactor = this.bucketFillFactor.Evaluate(x);
        }

        public int Update()
        {
            var f = this.bucketFillInputProvider.GetValue();
            // A zero fill empties the bucket. A fill between 0 and 1, or a negative fill, returns
            // 0 and leaves the stored amount alone, so fractional fills are not accumulated.
            if (f == 0f)
            {
                Reset();
                return 0;
            } else if(f < 1f)
            {
                return 0;
            }
            // The size is refreshed before dividing, so a changed requirement takes effect on this
            // tick.
            UpdateBucketSize();
            if (this.curveInputProvider.HasValueChanged(out var x))
            {
                this.currentCurveFactor = this.bucketFillFactor.Evaluate(x);
            }
            var bucketFill = f * this.currentCurveFactor;
            this.bucketStorageUsed += bucketFill;
            // Example: size 10, stored 4, fill 5 with factor 2 gives 14, so 1 overflow and 4 left;
            // with fill 15 the total is 34, giving 3 overflows and 4 left.
            int overflows = Mathf.FloorToInt(this.bucketStorageUsed / this.currentBucketSize);
            this.bucketStorageUsed = this.bucketStorageUsed % this.currentBucketSize;
            return overflows;
        }

        /// <summary>
        /// An empty consequences array throws on the index.
        /// </summary>
        public BucketConsequenceType PopConsequence()
        {
            var consequence = this.consequences[this.nextConsequenceIdx];
            this.nextConsequenceIdx++;
            if(this.nextConsequenceIdx >= this.consequences.Length)
            {
                this.nextConsequenceIdx = 0;
            }
            return consequence;
        }

        public enum BucketSizeInput
        {
            NeededFoodPerConsumptionTick,
            NeededWaterPerConsumptionTick,
        }

        public enum BucketFillFunction
        {
            ShortageFoodPerConsumptionTick,
            ShortageWaterPerConsumptionTick,
            ConsumeFoodPerConsumptionTick,
            ConsumeWaterPerConsumptionTick
        }

        public enum BucketSizeCurveInput
        {
            AllSettlers,
            Adults,
            Children,
        }

        public enum BucketConsequenceType
        {
            KillAdult,
            KillChild,
        }


    }
}
