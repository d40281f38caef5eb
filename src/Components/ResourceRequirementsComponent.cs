using System;
using System.Runtime.CompilerServices;
using Components;
using Data;
using Generator;
using Leopotam.EcsLite;
using Object = UnityEngine.Object;
using Unity.Mathematics;
using UnityEngine;
using float2 = Unity.Mathematics.float2;
using float3 = Unity.Mathematics.float3;
using float4 = Unity.Mathematics.float4;
using int2 = Unity.Mathematics.int2;
using int3 = Unity.Mathematics.int3;
using int4 = Unity.Mathematics.int4;
using quaternion = Unity.Mathematics.quaternion;

namespace Components
{
    /// <summary>
    /// Tracks the resources a job still needs against the ones already delivered.
    /// </summary>
    [Serializable]
    [EZComponent("EZEcsWorld", 122)]
    public struct ResourceRequirementsComponent
    {
        /// <summary>
        /// Needed resources, that must be in this object, before it can start its work.
        /// Do not directly set the array after it has been assigned, use <seealso cref="SetResources"/> because it sets up the object correctly to be used.
        /// </summary>
        public ResourceAmount[] neededResources;
        
        /// <summary>
        /// Arrays that shows how many resources were already exchanged (contains ResourceID and amount)
        /// </summary>
        public ResourceAmount[] exchangedResources;

        public void SetResources(ResourceAmount[] res)
        {
            // Fresh arrays, so later changes do not write into the caller's array of structs.
            neededResources = new ResourceAmount[res.Length];
            exchangedResources = new ResourceAmount[res.Length];

            for (int i = 0, size = res.Length; i < size; i++)
            {
                neededResources[i] = res[i];
                // exchangedResources keeps the same order as neededResources, so index j of one
                // array matches index j of the other.
                exchangedResources[i] = new ResourceAmount(res[i].ResourceID, 0);
            }
        }


        #region Resources

        /// <summary>
        /// Tries to apply the given resources to this object.
        /// This means, it checks how many resources of the given inventory correspond to the needed resources inside this entity, and increases the bufferAmount for each resource type.
        /// The method also removes the used resources from the given inventory.
        /// </summary>
        /// <param name="tryToApplyResources">The resources (inventory) to increase the needed resources in this entity with.</param>
        /// <returns>true if any of the given resources matched a needed resource, otherwise false</returns>
        public bool TryToApplyResources(ResourceAmount[] tryToApplyResources)
        {
            bool added = false;

            // iterate over the given resources
            for (int i = 0, length = tryToApplyResources.Length; i < length; i++)
            {
                for (int j = 0, bufferLength = neededResources.Length; j < bufferLength; j++)
                {
                    // check if the resource ID corresponds to the one provided
                    if (tryToApplyResources[i].ResourceID == neededResources[j].ResourceID)
                    {
                        // Takes only what is still needed: 5 offered and 3 needed moves 3 and
                        // leaves 2 with the caller.
                        int takeAmount = Mathf.Min(tryToApplyResources[i].Amount, neededResources[j].Amount);

                        // decrease the amount thats added
                        tryToApplyResources[i].DecreaseAmount(takeAmount);

                        // remove the amount from the needed resources and add it to the used resources
                        neededResources[j].DecreaseAmount(takeAmount);
                        // Needed plus exchanged stays equal to the amount first set for each
                        // resource.
                        exchangedResources[j].IncreaseAmount(takeAmount);

                        // True even when the take was zero, for example when that need was already
                        // met.
                        added = true;
                        // Only the first needed entry with this ID is used.
                        break;
                    }
                }
            }

            return added;
        }
        #endregion
    }
}
