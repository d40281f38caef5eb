using System;
using System.Collections.Generic;
using Generator;
using Leopotam.EcsLite;
using UnityEngine;
using Object = UnityEngine.Object;
using Components;

namespace Components
{
    /// <summary>
    /// Building production orders held in FIFO order, capped in count by maxQueueElements.
    /// </summary>
    [Serializable]
    [EZComponent("EZEcsWorld", 99, Serialize = true, InitialPoolSize = 95, DontExposeToUnity = false)]
    public struct ProductionQueueComponent
    {
        /// <summary>
        /// The queue of production orders. Only reset this when the building is deactivated or deleted
        /// </summary>
        [HideInInspector] public List<int> productionIndices;
        
        /// <summary>
        /// The maximum amount of elements in the queue
        /// </summary>
        public int maxQueueElements;

        /// <summary>
        /// Returns the free queue slots, that are available to place another work order.
        /// </summary>
        public int SlotsLeft => productionIndices != null ? maxQueueElements - productionIndices.Count : maxQueueElements;
        
        /// <summary>
        /// Adds a fitting idx to the queue
        /// </summary>
        public void AddIdxToSlot(int idx)
        {
            if (productionIndices == null)
            {
                // Created lazily at the first add, sized to the cap to avoid regrowth.
                productionIndices = new List<int>(maxQueueElements);
            }
            
            // The cap is not checked here; callers must test SlotsLeft first or the count can
            // exceed maxQueueElements.
            productionIndices.Add(idx);
        }

        /// <summary>
        /// Removes the slot at the specific position
        /// </summary>
        public void RemoveSlotAt(int pos)
        {
            productionIndices.RemoveAt(pos);
        }
        
        /// <summary>
        /// Returns the first element of the queue, and (default) removes it from the list.
        /// </summary>
        public int NextQueueElement(bool removeElement = true)
        {
            // Throws on a null or empty queue; check SlotsLeft against maxQueueElements before
            // calling.
            int returnValue = productionIndices[0];
            
            if(removeElement)
            productionIndices.RemoveAt(0);

            return returnValue;
        }
    }
}
