/*
 * Declares the goal node types of the event graph. Most derive from IntGoal or FloatGoal and only
 * override Target to return one configured field, such as an amount, level, count or radiation
 * value; TechnologyGoal extends Goal and defines no target. ResourcesInSlotInventoryGoal extends
 * AmountGoal<int[]> to check several resources at once, building lazily cached per-resource arrays
 * and comparing them entry by entry. RelativeResourceGoal takes its target from SetTarget instead
 * of a serialized field.
 */
using System;
using System.Collections.Generic;
using Data;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph.Goals
{
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ResourceGoal : IntGoal
    {
        [GraphDisplay] 
        public ResourceAmount resource;
        /// <summary>
        /// Read from the resource amount on each access, so editing resource changes the target at
        /// once; RelativeResourceGoal overrides this.
        /// </summary>
        public override int Target => resource.Amount;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ResourcesInSlotInventoryGoal : AmountGoal<int[]>
    {
        [GraphDisplay] 
        [StringID(StringIDAttribute.StringIDType.EntityDefinition)]
        public int entityDefinition;
        
        [GraphLoca(GraphLocaHashType.Name)]
        [GraphDisplay] 
        public int locaKey;
        
        [GraphDisplay] 
        public ResourceAmount[] resources;
        
        /// <summary>
        /// Caches filled on the first access of the matching property and never rebuilt, so later
        /// changes to resources or comparisonType are not reflected. As private fields without
        /// SerializeField, Unity does not save them.
        /// </summary>
        private int[] maxCompValue;
        private int[] zeroEntries;
        private int[] targetValues;

        /// <summary>
        /// Returns the same zero array on every call, so a caller writing into it changes what
        /// later callers see. Reading it with resources null throws.
        /// </summary>
        public override int[] DefaultValue
        {
            get
            {
                if (this.zeroEntries == null)
                {
                    this.zeroEntries = new int[resources.Length];
                    for (int i = 0, n = this.zeroEntries.Length; i < n; i++)
                    {
                        this.zeroEntries[i] = 0;
                    }
                }
                return this.zeroEntries;
            }
        }

        public override int[] ComparisonMax
        {
            get
            {
                if (this.maxCompValue == null)
                {
                    int max;
                    // Greater and GreaterEqual put int.MinValue in every slot, all other
                    // comparison types int.MaxValue; three resources with GreaterEqual give
                    // [MinValue, MinValue, MinValue].
                    switch (this.comparisonType)
                    {
                        case Comparer.ComparisonType.Greater:
                        case Comparer.ComparisonType.GreaterEqual:
                            max = Int32.MinValue;
                            break;
                        default:
                            max = Int32.MaxValue;
                            break;
                    }
                    this.maxCompValue = new int[resources.Length];
                    for (int i = 0, n = this.maxCompValue.Length; i < n; i++)
                    {
                        this.maxCompValue[i] = max;
                    }
                }

                return this.maxCompValue;
            }
        }

        /// <summary>
        /// Copies each resource amount once, in order; amounts 10 and 5 give [10, 5].
        /// </summary>
        public override int[] Target
        {
            get
            {
                if (this.targetValues == null)
                {
                    this.targetValues = new int[resources.Length];
                    for (int i = 0, n = resources.Length; i < n; i++)
                    {
                        this.targetValues[i] = resources[i].Amount;
                    }
                }
                
                return this.targetValues;
            }
        }

        /// <summary>
        /// Uses &amp;= rather than stopping early, so every entry is compared even after one fails.
        /// The loop follows currentAmount's length, so targetAmount must be at least as long; two
        /// empty arrays pass.
        /// </summary>
        public override bool Compare(int[] currentAmount, Comparer.ComparisonType comparisonType, int[] targetAmount)
        {
            bool allPassed = true;
            for (int i = 0, n = currentAmount.Length; i < n; i++)
            {
                allPassed &= Comparer.Compare(currentAmount[i], comparisonType, targetAmount[i]);
            }

            return allPassed;
        }

        /// <summary>
        /// Sums the absolute gap per entry: target [10, 5] against reference [7, 8] gives 3 + 3 =
        /// 6. The loop follows reference's length, so Target must have at least that many entries.
        /// </summary>
        public override float DifferenceFromTarget(int[] reference)
        {
            float sum = 0;
            int[] target = Target;
            for (int i = 0, n = reference.Length; i < n; i++)
            {
                sum += Mathf.Abs(target[i] - reference[i]);
            }
            return sum;
        }
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ResourcesPerMinuteGoal : FloatGoal
    {
        [Tooltip("The resources per minute needed to fulfill this goal. The amount represents the target RPM.")]
        [GraphDisplay] 
        public ResourceAmount resource;
        
        public override float Target => resource.Amount;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ResourcesProducedGoal : IntGoal
    {
        [Tooltip("The resources needed to be produced to fulfill this goal.")]
        [GraphDisplay] 
        public ResourceAmount resource;
        public override int Target => resource.Amount;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class YearGoal : FloatGoal
    {
        [GraphDisplay(DisplayType.Inspector)]
        [LocaHashSelection]
        public int goalTextLocaHash;
        
        [Tooltip("Whether the targetYear should be checked as a float or as an integer")]
        [GraphDisplay] 
        public bool checkAsFloat;
        
        [Tooltip("The target year")]
        [GraphDisplay] 
        public float targetYear;
        /// <summary>
        /// Returns targetYear as set, whatever checkAsFloat holds.
        /// </summary>
        public override float Target => targetYear;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RadiationGoal : FloatGoal
    {
        [GraphDisplay]
        [Range(0, 1)]
        public float targetValue;
        public override float Target => targetValue;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RadiationTrendGoal : FloatGoal
    {
        /// <summary>
        /// Unlike RadiationGoal's 0..1, this range admits negative targets; as with any Range
        /// attribute it bounds only inspector edits.
        /// </summary>
        [GraphDisplay]
        [Range(-1, 1)]
        public float targetValue;
        public override float Target => targetValue;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RadiationProtectionLevelGoal : IntGoal
    {
        [GraphDisplay]
        public int targetLevel;
        public override int Target => targetLevel;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ProductionCellCountGoal : IntGoal
    {
        [Tooltip("The total target cell count")][GraphDisplay]
        public int targetCount;

        [Tooltip("The resource to check the cell count for") ][GraphDisplay]
        [StringID(StringIDAttribute.StringIDType.Resource)]
        public List<int> targetResources;

        [GraphLoca(GraphLocaHashType.Name)][GraphDisplay]
        public int optionalLocaText;
        /// <summary>
        /// Only targetCount forms the target; targetResources and optionalLocaText do not enter it.
        /// </summary>
        public override int Target => targetCount;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RelativeResourceGoal : ResourceGoal
    {
        /// <summary>
        /// Replaces the inherited target: Target ignores resource.Amount and returns this value,
        /// which is 0 until SetTarget is called. Being private without SerializeField, Unity does
        /// not save it, so it must be set again after loading.
        /// </summary>
        private int targetValue;
        public override int Target => targetValue;

        public void SetTarget(int target)
        {
            this.targetValue = target;
        }
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class TechPointAmountGoal : IntGoal
    {
        [GraphDisplay] 
        public int amount;
        public override int Target => amount;
    }
    
    /// <summary>
    /// Derives from Goal directly and defines no Target; it holds only the technology id and the
    /// isLocked switch.
    /// </summary>
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class TechnologyGoal : Goal
    {
        [GraphDisplay]
        [StringID(StringIDAttribute.StringIDType.Technology)]
        public int technology;
        
        [Tooltip("True if this goal checks if the requested technology is lock, false for checking if unlocked") ][GraphDisplay]
        public bool isLocked;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class TechBranchLevelGoal : IntGoal
    {
        [Tooltip("The technology branch to check the level of") ][GraphDisplay]
        public global::Data.Technology.TechnologyBranch techBranch;
        
        [Tooltip("The target level for the given technology branch") ][GraphDisplay]
        public int targetLevel;
        public override int Target => targetLevel;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ProfessionAmountGoal : IntGoal
    {
        [GraphDisplay]
        [StringID(StringIDAttribute.StringIDType.Profession)]
        public int profession;
        
        [GraphDisplay]
        public int targetValue;
        public override int Target => targetValue;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class VariableGoal : IntGoal
    {
        [GraphDisplay(DisplayType.Inspector)]
        [LocaHashSelection]
        public int goalTextLocaHash;
        
        [GraphDisplay]
        [GraphVariable]
        public string targetVariable;
        
        [GraphDisplay]
        public int targetValue;
        public override int Target => targetValue;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class SettlementRadiationGoal : FloatGoal 
    {
        /// <summary>
        /// FormerlySerializedAs loads values saved as targetAmount into targetRadiation;
        /// SettlerRadiationGoal below uses the same name for its own field.
        /// </summary>
        [GraphDisplay]
        [Range(0, 1)]
        [UnityEngine.Serialization.FormerlySerializedAs("targetAmount")]
        public float targetRadiation;
        public override float Target => targetRadiation;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class SettlerRadiationGoal : FloatGoal 
    {
        [GraphDisplay]
        [Range(0, 1)]
        [UnityEngine.Serialization.FormerlySerializedAs("targetAmount")]
        public float targetRadiation;
        public override float Target => targetRadiation;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RoadCellsAmountGoal : IntGoal
    {
        /// <summary>
        /// Min(0) stops the inspector from accepting a negative count; code can still assign one.
        /// </summary>
        [GraphDisplay]
        [Min(0)]
        public int targetNumRoadCells;
        public override int Target => targetNumRoadCells;
    }
}
