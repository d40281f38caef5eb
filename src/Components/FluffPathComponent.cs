/*
 * Holds authored data for routes a settler can walk on an entity, with the mesh, animation, facing
 * and wait time that apply on the way and at the end. Each FluffPath bundles one point list with
 * its end-of-path settings. The component carries two independent arrays of them: one for the
 * finished entity and one for its construction phase. The struct is declared for two worlds with
 * different order values, so any field change reaches both.
 */
#region


using System;
using UnityEngine;

#endregion

namespace Components
{
    //------------------------------------------------------------------------------
    // Fluff Paths
    //------------------------------------------------------------------------------
    
    [Serializable]
    [Generator.EZComponent(world:  "EZEcsWorld", order: 88, Serialize = true)]
    [Generator.EZComponent(world:  "EZVegetationWorld", order: 125, Serialize = true)]
    public struct FluffPathComponent
    {
        [Serializable]
        public struct FluffPath
        {
            [Tooltip("Localspace path coordinates")]
            public Vector3[] path;
            [Tooltip("The entity orientation once the end of the path was reached")]
            public float orientationAtEnd;

            [Tooltip("Optional: The mesh that a settler should use while walking to the end of the path.")]
            [StringIDAttribute(StringIDAttribute.StringIDType.Mesh, false, allowNone = true)]
            public int meshOnWay;
            
            [Tooltip("Optional: The mesh that a settler should use at the end of the path.")]
            [StringIDAttribute(StringIDAttribute.StringIDType.Mesh, false, allowNone = true)]
            public int meshAtEnd;

            [Tooltip("If != 0/None : The animation that will be played once an entity reaches the end of the fluff path")]
            [StringIDAttribute(StringIDAttribute.StringIDType.Animation, false, allowNone = true)]
            public int animationAtEnd;

            [Tooltip("If true, the animation that will be played at the end of the fluff path will loop. Otherwise it will be played once and then the pathfinder idle animation will be played.")]
            public bool loopAnimationAtEnd;
            [Tooltip(
                "If loopAnimationAtEnd = false & followupAnimation != None, then this second animation will be played after animationAtEnd was played once. i.e. animationAtEnd = take out fishing pole, loopAnimationAtEnd = false, secondAnimation = looping fishing animation")]
            [StringIDAttribute(StringIDAttribute.StringIDType.Animation, false, allowNone = true)]
            public int followupAnimation;
            
            [Tooltip("How long (in seconds) should a settler stay at the path's end before doing other things again?")]
            public float stayTime;
        }

        [Tooltip("Fluff paths for this entity. Local space coordinates.")]
        public FluffPath[] paths;
        /// <summary>
        /// This array is kept apart from paths so that construction-time routes can differ. As a
        /// struct field it is null when the component is created in code rather than loaded.
        /// </summary>
        [Tooltip("All fluff paths that can be used while constructing the entity. Only makes sense for settlement buildings.")]
        public FluffPath[] pathsConstruction;
    }
}
