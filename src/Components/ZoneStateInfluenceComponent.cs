/*
 * Holds per-building factors for how rain, sand, drought, sandstorm, sickness and radiation affect
 * production, plus a hidden current factor. Each factor reads with 1 as neutral, below 1 as a
 * malus and above 1 as a buff, as its tooltip states.
 */
using System;
using UnityEngine;

namespace Components
{    
    [Serializable]
    [Generator.EZComponent("EZEcsWorld", 108, DontExposeToUnity = false, Serialize = true)]
    public struct ZoneStateInfluenceComponent
    {
        [HideInInspector]
        public float currentFactor;

        /// <summary>
        /// Unlike the other factors, this one penalises the absent condition: a value below 1 slows
        /// the building in dry weather, not in rain. For example, 0.3 gives 30% output while dry
        /// and full output while raining.
        /// </summary>
        [Tooltip("If < 1: the building will get a malus while it is NOT raining. i.e. 0 = building will not work without rain, 0.3 = building will work 30% without rain. There will be no malus while it is raining.\r\nIf 1: no buff / no malus.\r\nIf > 1: Building will get a buff while it is raining.")]
        public float productionRainInfluence;
        [Tooltip("If == 0, the building will not work if sanded. If 0.5, the building will get a 50% malus while being sanded. If 1: no buff/no malus. If > 1: buff")]
        public float productionSandedInfluence;
        /// <summary>
        /// For example, 0.5 means a building that makes 10 units makes 5 during a drought.
        /// </summary>
        [Tooltip("If == 0, the building will not work if there is a drought. If 0.5, the building will get a 50% malus during a drought. If 1: no buff/no malus. If > 1: buff")]
        public float productionDroughtInfluence;
        [Tooltip("If == 0, the building will not work while in a sandstorm. If 0.5, the building will get a 50% malus while in the sandstorm. If 1: no buff/no malus. If > 1: buff")]
        public float productionSandstormInfluence;
        [Tooltip("If == 0, the building will not work if there is a sickness. If 0.5, the building will get a 50% malus during a sickness. If 1: no buff/no malus. If > 1: buff")]
        public float productionSicknessInfluence;
        [Tooltip("Radiation influence is only taken into account if radiation exceed radationFactor.high")]
        public float productionRadiationInfluence;
    }
}
