/*
 * Value types that pair an ID with an amount: a trader resource amount, a resource category amount
 * and a resource amount. Both structs implement IEqualityComparer for their own type and compare
 * ID and amount together. ResourceAmount also overrides Equals and GetHashCode with the same rule,
 * so two values are equal only when both fields match. ResourceAmount keeps its fields private and
 * changes them only through its own methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class TraderResourceAmount
    {
        public TraderResource traderResource;
        public int amount;
    }

    [Serializable]
    public struct CategoryAmount : IEqualityComparer<CategoryAmount>
    {
        [StringID(StringIDAttribute.StringIDType.ResourceCategory, false)]
        public int categoryID;

        public int amount;

        /// <summary>
        /// Ignores the fields of the instance it is called on, so any CategoryAmount value can
        /// serve as the comparer.
        /// </summary>
        public bool Equals(CategoryAmount x, CategoryAmount y)
        {
            return x.categoryID == y.categoryID && x.amount == y.amount;
        }

        public int GetHashCode(CategoryAmount obj)
        {
            return HashCode.Combine(obj.categoryID, obj.amount);
        }
    }


    [Serializable]
    public struct ResourceAmount : IEqualityComparer<ResourceAmount>
    {
        [StringID(StringIDAttribute.StringIDType.Resource, false)] [UnityEngine.SerializeField] private int resourceID;

        [UnityEngine.SerializeField] private int amount;

        #region Properties

        public int ResourceID => resourceID;

        public int Amount => amount;

        public string DEBUGONLY__ResourceName => "Unknown:" + resourceID;

        #endregion

        public ResourceAmount(int resourceID, int amount)
        {
            this.resourceID = resourceID;
            this.amount = amount;
        }

        /// <summary>
        /// Switches the struct to another resource and sets the amount to 0.
        /// </summary>
        public void Clear(int resourceID)
        {
            this.resourceID = resourceID;
            amount = 0;
        }

        /// <summary>
        /// Returns true, if after this decrement we have 0 resources left.
        /// </summary>
        public bool DecreaseAmount(int decAmount)
        {
            // There is no clamping: taking 5 from 3 leaves -2 and returns false, because only an
            // exact 0 counts.
            amount -= decAmount;
            return amount == 0;
        }

        public void IncreaseAmount(int incAmount)
        {
            amount += incAmount;
        }

        /// <summary>
        /// The cast truncates toward zero, so amount 7 with factor 0.5 gives 3.5 and then 3.
        /// </summary>
        public ResourceAmount NewWithAppliedFactor(float factor)
        {
            return new ResourceAmount(resourceID, (int)(amount * factor));
        }

        /// <summary>
        /// Transfers amount of resource ID from origin to this.
        /// </summary>
        public void Transfer(ref ResourceAmount origin, int amount)
        {
            // origin is passed by ref, so the decrease reaches the caller's variable. This is a
            // struct, though, so calling Transfer on a copy, such as a value read out of a list,
            // changes only that copy. The zero result from DecreaseAmount is dropped.
            origin.DecreaseAmount(amount);
            IncreaseAmount(amount);
        }

        public override bool Equals(object obj)
        {
            if (obj is ResourceAmount resourceAmount)
            {
                return ResourceID == resourceAmount.ResourceID && Amount == resourceAmount.Amount;
            }

            return base.Equals(obj);
        }

        public bool Equals(ResourceAmount other)
        {
            return resourceID == other.resourceID && amount == other.amount;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(resourceID, amount);
        }

        public bool Equals(ResourceAmount x, ResourceAmount y)
        {
            return x.resourceID == y.resourceID && x.amount == y.amount;
        }

        public int GetHashCode(ResourceAmount obj)
        {
            return HashCode.Combine(obj.resourceID, obj.amount);
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", resourceID, amount);
        }
    }
}
