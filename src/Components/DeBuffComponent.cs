/*
 * Tracks the multipliers that scale one production building's output. Street, warehouse-radius,
 * cell-production and construction influences are DeBuffValues whose Value equals their influence
 * only while active. Generic maluses and additive buffs live in small keyed tables, reduced to a
 * factor and a sum. Most setters end in RecalculateCurrentOverallFactor, which rebuilds buffFactor
 * and currentMalusFactor and multiplies them with baseValue and the zone-state factor into
 * currentFactor, clamping each step at 0. _Init resets runtime state, SetDefaults loads configured
 * influences, and Upgrade copies those influences from the incoming component.
 */
using System;
using Generator;
using UnityEngine;
using OdinSerializer;

namespace Components
{
    [Serializable]
    [EZComponent("EZEcsWorld", 8, InitialPoolSize = 16, DontExposeToUnity = false)]
    [EZComponent("EZVegetationWorld", 8, InitialPoolSize = 16, DontExposeToUnity = false)]
    [EZComponent("EZInterWorld", 8, InitialPoolSize = 16, DontExposeToUnity = false)]
    [EZComponent("EZMiscWorld", 8, DontExposeToUnity = false, InitialPoolSize = 4)]
    public struct DeBuffComponent : IUpgradeableComponent
    {
        [Flags]
        public enum BuffBuildings : uint
        {
            STREET = 0x0,
            WAREHOUSE_RADIUS = 0x1
        }
        
        [Tooltip("Malus on production if buildings of same(or similar upgraded) Type are in the FoI")]
        public bool malusOnSameBuildingsInFieldOfInfluence;

        /// <summary>
        /// Malus values keyed by ProductionBuildingMalus ID; CalculateFactor reduces them into
        /// genericMalusFactor.
        /// </summary>
        [HideInInspector]
        [OdinSerialize]
        FixedDictionary_IntFloat_3 genericMalusValues;

        /// <summary>
        /// Its neutral value is 1, set by _Init and _ClearGenericMalusBuffLists.
        /// </summary>
        [HideInInspector] [OdinSerialize] float genericMalusFactor;

        /// <summary>
        /// Additive buff values keyed by ProductionBuildingBuff ID; CalculateSum reduces them into
        /// genericAdditiveBuffsSum.
        /// </summary>
        [HideInInspector]
        [OdinSerialize]
        FixedDictionary_IntFloat_3 genericAdditiveBuffValues;

        [OdinSerialize] float genericAdditiveBuffsSum;

        [OdinSerialize]
        [SerializeField]
        DeBuffValue hasStreet;

        [OdinSerialize]
        [SerializeField]
        DeBuffValue hasWarehouseInRadius;

        /// <summary>
        /// Warehouse entity passed to EnableBuffWarehouseInRadius. It is stored even when the buff
        /// is disabled, and then defaults to 0.
        /// </summary>
        [OdinSerialize] int storageEntity;

        [OdinSerialize]
        DeBuffValue cellProductionFactor;


        [OdinSerialize]
        DeBuffValue constructionMalusFactor;

        [HideInInspector]
        [OdinSerialize]
        Bitmask debuffMask;
        
        /*
         * The BASE result that a buff will yield. This is usefull for production buildings and gets multiplied with the final factor
         * Getter mainly for debugging purposes. Can in principle be replaced by just passing in the getter from the containing
         * Structure
         */
        [HideInInspector] public float baseValue;
        /// <summary>
        /// Equals (1 + street + warehouse + additive sum) times (1 - cell production), clamped at
        /// 0. It excludes baseValue, the zone factor and all maluses.
        /// </summary>
        [HideInInspector] public float buffFactor;

        /// <summary>
        /// Final output multiplier: baseValue * buffFactor * zone factor * currentMalusFactor,
        /// clamped at 0.
        /// </summary>
        [OdinSerialize] float currentFactor;
        [OdinSerialize] float currentZoneStateInfluenceFactor;
        
        /// <summary>
        /// Equals (1 - construction malus) times genericMalusFactor, clamped at 0.
        /// </summary>
        [OdinSerialize] float currentMalusFactor;

        
        /// <summary>
        /// Set by _Init.
        /// </summary>
        [HideInInspector]
        public int ownerEntity;

        

        /// <summary>
        /// Returns the configured influence whether or not the buff is active.
        /// </summary>
        public float BuffValue_HasWarehouseInRadius => hasWarehouseInRadius.deBuffInfluence;

        public float BuffValue_HasStreet => hasStreet.deBuffInfluence;

        public void Upgrade(object _incoming)
        {
            var incoming = (DeBuffComponent) _incoming;
            // Only the four configured influence values are taken from the incoming component.
            // This component's active flags, maluses, buffs and base value stay as they were. The
            // cast throws if the argument is not a DeBuffComponent.
            SetDefaults(
                incoming.hasStreet.deBuffInfluence,
                incoming.hasWarehouseInRadius.deBuffInfluence,
                incoming.cellProductionFactor.deBuffInfluence,
                incoming.constructionMalusFactor.deBuffInfluence);
        }


        /// <summary>
        /// The reduced factor is refreshed first because RecalculateCurrentOverallFactor reads
        /// genericMalusFactor, not the table.
        /// </summary>
        public void SetMalus(DebuffMalusType.ProductionBuildingMalus malusID, float malusFactor)
        {
            genericMalusValues.Set((int) malusID, malusFactor);
            genericMalusFactor = genericMalusValues.CalculateFactor();
            RecalculateCurrentOverallFactor();
        }


        public void SetAdditiveBuff(DebuffMalusType.ProductionBuildingBuff additiveBuffId, float value)
        {
            genericAdditiveBuffValues.Set((int) additiveBuffId, value);
            genericAdditiveBuffsSum = genericAdditiveBuffValues.CalculateSum();
            RecalculateCurrentOverallFactor();
        }

        /// <summary>
        /// Returns 1 for an absent ID, the neutral multiplier.
        /// </summary>
        public float GetMalus(DebuffMalusType.ProductionBuildingMalus malusID)
        {
            if (genericMalusValues.TryGetValue((int) malusID, out float malus))
            {
                return malus;
            }

            return 1f;
        }

        /// <summary>
        /// Returns 0 for an absent ID, the neutral summand.
        /// </summary>
        public float GetAdditiveBuff(DebuffMalusType.ProductionBuildingBuff additiveBuffId)
        {
            if (genericAdditiveBuffValues.TryGetValue((int) additiveBuffId, out float buff))
            {
                return buff;
            }

            return 0;
        }

        public void RemoveMalus(DebuffMalusType.ProductionBuildingMalus malusID)
        {
            genericMalusValues.RemoveKey((int) malusID);
            genericMalusFactor = genericMalusValues.CalculateFactor();
            RecalculateCurrentOverallFactor();
        }

        public bool HasAdditiveBuff(DebuffMalusType.ProductionBuildingBuff buffID)
            => genericAdditiveBuffValues.ContainsKey((int) buffID);

        public void RemoveAdditiveBuff(DebuffMalusType.ProductionBuildingBuff buffID)
        {
            genericAdditiveBuffValues.RemoveKey((int) buffID);
            genericAdditiveBuffsSum = genericAdditiveBuffValues.CalculateSum();
            RecalculateCurrentOverallFactor();
        }

        public void EnableStreetBuff(bool enable)
        {
            hasStreet._SetActive(enable);

            RecalculateCurrentOverallFactor();
        }

        public float GetBuffValueStreet()
        {
            return hasStreet.deBuffInfluence;
        }

        public float GetBuffValueInWarehouseRadius()
        {
            return hasWarehouseInRadius.deBuffInfluence;
        }

        public float GetBuffValueCellProduction()
        {
            return cellProductionFactor.deBuffInfluence;
        }

        public bool IsBuffActiveStreet()
        {
            return hasStreet.IsActive;
        }

        /// <summary>
        /// The entity is recorded even when disabling; with the default argument it becomes 0.
        /// </summary>
        public void EnableBuffWarehouseInRadius(bool enable, int storageEntity = 0)
        {
            this.storageEntity = storageEntity;

            hasWarehouseInRadius._SetActive(enable);

            RecalculateCurrentOverallFactor();
        }

        public bool IsBuffActiveWarehouseInRadius()
        {
            return hasWarehouseInRadius.IsActive;
        }

        public int GetBuffWarehouseEntity()
        {
            return storageEntity;
        }

        public bool IsBuffActiveCellProduction()
        {
            return cellProductionFactor.IsActive;
        }

        public void EnableCellProductionBuff(bool enable)
        {
            cellProductionFactor._SetActive(enable);

            RecalculateCurrentOverallFactor();
        }

        public bool IsBuffActiveConstructionMalus()
        {
            return constructionMalusFactor.IsActive;
        }

        /// <summary>
        /// Changes only the influence. It counts toward buffFactor once
        /// EnableCellProductionBuff(true) is called; for example, an active influence of 0.25
        /// scales buffFactor by 0.75.
        /// </summary>
        public void SetCellProductionMalus(float malus)
        {
            cellProductionFactor._SetDeBuffInfluence(malus);

            RecalculateCurrentOverallFactor();
        }

        /// <summary>
        /// The malus counts as active only when it differs from 0.
        /// </summary>
        public void SetConstructionMalusFactor(float malus)
        {
            constructionMalusFactor._SetDeBuffInfluence(malus);
            constructionMalusFactor._SetActive(malus != 0f);
            
            RecalculateCurrentOverallFactor();
        }
        
        /*
         * Determines if a production building can be buffed. If this is false in _YieldMultipliers.RecalculateCurrentFactor() the
         * value will always revert to "1f" in said mehtod
         * So it p much determines if a bulding can be buffed by Street/Warehouse infuence
         */
        public bool CanProductionBeBuffed()
        {
            // Checks the configured influence values, not whether the buffs are active. A building
            // with a street influence but no street yet still returns true.
            if (GetBuffValueStreet() != 0f)
            {
                return true;
            }

            if (GetBuffValueInWarehouseRadius() != 0f)
            {
                return true;
            }

            return false;
        }

        public float CurrentFactor => currentFactor;

        /// <summary>
        /// This value times baseValue and CurrentMalusFactor gives CurrentFactor before clamping.
        /// </summary>
        public float CurrentFactorWithoutWorkforce => buffFactor * currentZoneStateInfluenceFactor;
        public float CurrentZoneStateInfluenceFactor
        {
            get => currentZoneStateInfluenceFactor;
            // Setting the zone factor immediately recomputes CurrentFactor.
            set
            {
                currentZoneStateInfluenceFactor = value;
                RecalculateCurrentOverallFactor();
            }
        }

        public float _CurrentGenericMalusFactor => genericMalusFactor;
        public float _CurrentGenericBuffSum => genericAdditiveBuffsSum;


        public float CurrentMalusFactor => currentMalusFactor;

        

        /// <summary>
        /// Deactivates street and warehouse buffs and resets factors to neutral; only with
        /// initInfluencesToDefault are the influences themselves reset, construction malus to 0.
        /// </summary>
        public void _Init(int ownerEntity, bool initInfluencesToDefault = false)
        {
            // Only the street and warehouse buffs are switched off here; cell production and
            // construction keep their active state.
            hasWarehouseInRadius._SetActive(false);
            hasStreet._SetActive(false);

            // The street and warehouse active values are already 0 from the calls above. The other
            // two influences use _SetDeBuffInfluence, so their active values follow the new
            // influence.
            if (initInfluencesToDefault)
            {
                hasWarehouseInRadius.deBuffInfluence = 0;
                hasStreet.deBuffInfluence = 0;
                cellProductionFactor._SetDeBuffInfluence(0);
                constructionMalusFactor._SetDeBuffInfluence(0f);
            }
            
            baseValue = 0f;
            currentFactor = 0f;
            genericMalusFactor = 1f;
            debuffMask = default;
            currentZoneStateInfluenceFactor = 1f;
            
            this.ownerEntity = ownerEntity;

            // Only buffFactor and currentMalusFactor are refreshed here. currentFactor was set to
            // 0 directly above, which matches the overall product while baseValue is 0.
            RecalculateDeBuffFactor();
        }

        public void SetDefaults(float noStreetInfluenceValue, float noWarehouseInRadiusValue, float cellProductionValue, float _constructionMalusFactor)
        {
            hasWarehouseInRadius.deBuffInfluence = noWarehouseInRadiusValue;
            // Writing deBuffInfluence directly does not refresh activeValue. Each value is
            // therefore re-set to its current active state, which recomputes activeValue with the
            // new influence.
            hasWarehouseInRadius._SetActive(hasWarehouseInRadius.IsActive);
            
            hasStreet.deBuffInfluence = noStreetInfluenceValue;
            hasStreet._SetActive(hasStreet.IsActive);
            
            cellProductionFactor.deBuffInfluence = cellProductionValue;
            cellProductionFactor._SetActive(cellProductionFactor.IsActive);
            
            constructionMalusFactor.deBuffInfluence = _constructionMalusFactor;
            constructionMalusFactor._SetActive(constructionMalusFactor.IsActive);
            
            RecalculateCurrentOverallFactor();
        }

        public void _SetBaseValue(float baseValue)
        {
            this.baseValue = baseValue;

            RecalculateCurrentOverallFactor();
        }

        /// <summary>
        /// Resets the tables and their reduced values to neutral but does not recalculate.
        /// currentFactor keeps its previous value until the next recalculating setter runs.
        /// </summary>
        public void _ClearGenericMalusBuffLists()
        {
            genericMalusValues.Count = 0;
            genericAdditiveBuffValues.Count = 0;
            genericAdditiveBuffsSum = 0;
            
            genericMalusFactor = 1f;
        }
        
        /// <summary>
        /// Example: street 0.2 and warehouse 0.1 active, no additive buffs and cell production
        /// inactive give buffFactor 1.3. A construction malus of 0.5 with genericMalusFactor 1
        /// gives currentMalusFactor 0.5. With baseValue 10 and zone factor 1, currentFactor is 6.5.
        /// </summary>
        void RecalculateDeBuffFactor()
        {
            // Step 1. Buffs. Calc default buff part, without workforce-part
            buffFactor = Mathf.Max(0f, (1f + (hasStreet.Value + hasWarehouseInRadius.Value + genericAdditiveBuffsSum)) * (1f - cellProductionFactor.Value));

            // Step 2. Calc malus part
            if (1f - constructionMalusFactor.Value < 0f)
            {
                // A construction malus above 1 is logged here; the clamp below then makes the
                // malus factor 0.
                Debug.LogError("Current malus was < 0 for entity");
            }

            currentMalusFactor = Mathf.Max(0f, (1f - constructionMalusFactor.Value) * genericMalusFactor);
        }

        /// <summary>
        /// Called by the setters after each change so currentFactor follows it; _Init and
        /// _ClearGenericMalusBuffLists do not call it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        void RecalculateCurrentOverallFactor()
        {
            RecalculateDeBuffFactor();

            // Calculate overall base factor
            currentFactor = Mathf.Max(0f, baseValue * CurrentFactorWithoutWorkforce * currentMalusFactor);
        }

        /// <summary>
        /// A single influence that counts only while active: Value is deBuffInfluence when IsActive
        /// is set, and 0 otherwise.
        /// </summary>
        [Serializable]
        public struct DeBuffValue
        {
            /// <summary>
            /// Assigning this field directly leaves activeValue stale until _SetActive or
            /// _SetDeBuffInfluence runs.
            /// </summary>
            public float deBuffInfluence;

            [OdinSerialize]
            [HideInInspector]
            public float activeValue;

            [OdinSerialize]
            [HideInInspector]
            public bool IsActive { get; set; }

            public float Value => activeValue;


            /// <summary>
            /// Passing the current IsActive refreshes activeValue without changing the flag.
            /// </summary>
            public void _SetActive(bool enable)
            {
                IsActive = enable;

                RecalculateActiveValue();
            }

            public void _SetDeBuffInfluence(float value)
            {
                deBuffInfluence = value;

                RecalculateActiveValue();
            }

            void RecalculateActiveValue()
            {
                // If our buff is not enabled return quickly
                activeValue = IsActive ? deBuffInfluence : 0f;
            }
        }
    }
}
