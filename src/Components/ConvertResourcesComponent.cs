using System;
using Generator;
using Data;
using Service;
using UnityEngine;

namespace Components
{
    [Serializable]
    [EZComponentAttribute("EZEcsWorld", 120, InitialPoolSize = 16)]
    public struct ConvertResourcesComponent : IUpgradeableComponent
    {
        public ConvertResourceRecipe[] recipes;

        [HideInInspector] public int currentRecipeIdx;
        /// <summary>
        /// Throws if recipes is null or currentRecipeIdx is outside the array.
        /// </summary>
        [HideInInspector] public ConvertResourceRecipe currentRecipe
        {
            get => recipes[currentRecipeIdx];
        }

        public void Upgrade(object _incoming)
        {
            var incoming = (ConvertResourcesComponent) _incoming;

            // Just copy over the current recipe index to the upgraded building. We dont need more data here
            currentRecipeIdx = incoming.currentRecipeIdx;
        }
    }

    [Serializable]
    public struct ConvertResourceRecipe
    {
        [Tooltip("The input resource(s) that should be converted")]
        public ResourceAmount[] inputResources;

        [Tooltip("The output resource(s) that will be created")]
        public ResourceAmount[] outputResources;

        [Tooltip(
            "Optional technology ID. If this is set, then the recipe is only useable if the technology is unlocked. Otherwise == 0/None (no technology needed). NOTE: NOT optional if the entity has a CellProductionComponent! In that case this MUST be set to a SeedTechnology!")]
        [StringID(StringIDAttribute.StringIDType.Technology, false, allowNone = true)]
        public int technologyID;

        public float workTime;

        /// <summary>
        /// Two recipes are equal when work time, technology and every input and output amount match
        /// in the same order; null arrays only match null arrays.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ConvertResourceRecipe recipe)
            {
                // Check worktime
                if (workTime != recipe.workTime)
                    return false;

                // Chekc technology id
                if (technologyID != recipe.technologyID)
                    return false;

                // Check that they are both null OR that in/outputs are same
                if (inputResources == null || recipe.inputResources == null)
                {
                    // Here at least one side is null, so unequal references mean exactly one is
                    // null.
                    if (inputResources != recipe.inputResources)
                        return false;
                }

                if (inputResources != null)
                {
                    if (inputResources.Length != recipe.inputResources.Length)
                        return false;

                    for (int i = 0, iMax = inputResources.Length; i < iMax; i++)
                    {
                        if (!inputResources[i].Equals(recipe.inputResources[i]))
                            return false;
                    }
                }

                if (outputResources == null || recipe.outputResources == null)
                {
                    if (outputResources != recipe.outputResources)
                        return false;
                }

                if (outputResources != null)
                {
                    if (outputResources.Length != recipe.outputResources.Length)
                        return false;

                    for (int i = 0, iMax = outputResources.Length; i < iMax; i++)
                    {
                        if (!outputResources[i].Equals(recipe.outputResources[i]))
                            return false;
                    }
                }

                return true;
            }

            // Any other object type falls back to value equality of the struct itself.
            return base.Equals(obj);
        }


        /// <summary>
        /// Null output arrays only match null output arrays.
        /// </summary>
        public bool SameOutputResourcesTypesAs(ConvertResourceRecipe other)
        {
            if (other.outputResources == null)
            {
                // Check both are null
                return outputResources == null;
            }

            if (outputResources == null)
            {
                return false;
            }

            // Both arrays are expected to be sorted by resource type for the helper to compare
            // them.
            return outputResources.SameResourceTypesInSortedArray(other.outputResources);
        }

        public bool SameInputResourcesTypesAs(ConvertResourceRecipe other)
        {
            if (other.inputResources == null)
            {
                // Check both are null
                return inputResources == null;
            }

            if (inputResources == null)
            {
                return false;
            }

            return inputResources.SameResourceTypesInSortedArray(other.inputResources);
        }

        /// <summary>
        /// Technology ID is not part of the hash, so recipes differing only by technology collide,
        /// which Equals still separates.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            // Each step multiplies by (31 + element hash), so order of inputs and outputs changes
            // the result.
            hash *= 31 + workTime.GetHashCode();

            if (inputResources != null)
            {
                for (int i = 0, iMax = inputResources.Length; i < iMax; i++)
                {
                    hash *= 31 + inputResources[i].GetHashCode();
                }
            }

            if (outputResources != null)
            {
                for (int i = 0, iMax = outputResources.Length; i < iMax; i++)
                {
                    hash *= 31 + outputResources[i].GetHashCode();
                }
            }

            return hash;
        }

        /// <summary>
        /// Requires at least one output; a zero output amount is shown as minus the matching input
        /// amount.
        /// </summary>
        public ResourceAmount GetOutputAmountForUI()
        {
            // I dont like this hack but we have the constraint of offline_building. As such we only have one output resource to a building. For recipes such as "BTRE_009_Demucking" where we
            // want to display an amount of (0) resources, we have to manually check for the first added input and only add the weight if the output and input are the same!

            var amount = outputResources[0]; // Hack. We only have one output resource as we said above


            // Check for hack
            if (amount.Amount == 0)
            {
                // Stays -1 when no input shares the output resource.
                int weight = -1;

                // Encapsulate as 0
                for (int i = 0, iMax = inputResources.Length; i < iMax; i++)
                {
                    var inputRes = inputResources[i];
                    if (inputRes.ResourceID == amount.ResourceID)
                    {
                        // For example an input of 5 of the output's resource and an output of 0
                        // gives a displayed amount of -5.
                        weight = -inputRes.Amount;
                        break;
                    }
                }

                amount = new ResourceAmount(amount.ResourceID, weight);
            }

            return amount;
        }

        public override string ToString()
        {
            return
                $"input:[{(inputResources == null ? "None" : string.Join("|", inputResources))}] output:[{(outputResources == null ? "None" : string.Join("|", outputResources))}] workTime:{workTime}";
        }
    }
}
