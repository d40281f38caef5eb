/*
 * Goal is the base of every goal node, and AmountGoalBase marks goals that measure an amount
 * against a target. AmountGoal adds the comparison type and the comparison members, generic over
 * the amount type. FloatGoal and IntGoal fill these in by delegating to Comparer.Compare and
 * measuring distance to Target with Mathf.Abs, so a concrete goal only needs to supply Target.
 */
using System;
using System.Collections.Generic;
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;
using Utils;

namespace Graph.EventGraph.Goals
{
    [System.Serializable]
    public abstract class Goal : INode
    {
        /// <summary>
        /// Defaults to true; HiddenGoal overrides it to keep itself out of the UI.
        /// </summary>
        public virtual bool ShowInUI => true;
    }

    /// <summary>
    /// Non-generic base, so amount goals of either amount type can be referred to through one type.
    /// </summary>
    public abstract class AmountGoalBase : Goal {}
    
    [System.Serializable]
    public abstract class AmountGoal<AmountType> : AmountGoalBase
    {
        [Tooltip("How the target value is compared to the current value")]
        [GraphDisplay(DisplayType.Path)]
        public Comparer.ComparisonType comparisonType;
        public abstract AmountType DefaultValue { get;  }
        /// <summary>
        /// In FloatGoal and IntGoal, this is the type's minimum for Greater and GreaterEqual, and
        /// its maximum for any other comparison type.
        /// </summary>
        public abstract AmountType ComparisonMax { get; }
        
        /// <summary>
        /// Get the target this goal defines.
        /// </summary>
        public abstract AmountType Target { get; }
        /// <summary>
        /// Compare a reference value with this goal's target based on the goals comparison type.
        /// </summary>
        /// <param name="reference">The to be compared source value</param>
        /// /// <returns>
        ///     True if the comparison resulted in a met criteria.
        ///     False if not.
        /// </returns>
        public abstract bool Compare(AmountType reference, Comparer.ComparisonType comparisonType, AmountType targetValue);
        /// <summary>
        /// Absolute gap between Target and a reference value; for example, Target 10 and reference
        /// 7 give 3.
        /// </summary>
        public abstract float DifferenceFromTarget(AmountType reference);

        /// <summary>
        /// Uses this goal's own comparisonType, so callers pass only the current value and the
        /// target.
        /// </summary>
        public bool Compare(AmountType reference, AmountType targetValue)
        {
            return Compare(reference, comparisonType, targetValue);
        }
    }
    
    public abstract class FloatGoal : AmountGoal<float>
    {
        public override float DefaultValue => 0f;

        public override float ComparisonMax
        {
            get
            {
                if (comparisonType == Comparer.ComparisonType.Greater || comparisonType == Comparer.ComparisonType.GreaterEqual)
                {
                    return float.MinValue;
                }
                return float.MaxValue;
            }
        }
        
        public override bool Compare(float reference, Comparer.ComparisonType comparisonType, float targetValue)
        {
            return Comparer.Compare(reference, comparisonType, targetValue);
        }

        public override float DifferenceFromTarget(float reference)
        {
            // With Target 0.5 and reference 0.2, this returns 0.3.
            return Mathf.Abs(Target - reference);
        }
    }
    
    public abstract class IntGoal : AmountGoal<int>
    {
        public override int DefaultValue => 0;

        public override int ComparisonMax
        {
            get
            {
                if (comparisonType == Comparer.ComparisonType.Greater || comparisonType == Comparer.ComparisonType.GreaterEqual)
                {
                    return int.MinValue;
                }
                return int.MaxValue;
            }
        }

        public override bool Compare(int reference, Comparer.ComparisonType comparisonType, int targetValue)
        {
            return Comparer.Compare(reference, comparisonType, targetValue);
        }

        public override float DifferenceFromTarget(int reference)
        {
            // The subtraction is done in int and Mathf.Abs takes its int overload; the result
            // widens to float on return. For example, Target 5 and reference 8 give 3.
            return Mathf.Abs(Target - reference);
        }
    }
}
