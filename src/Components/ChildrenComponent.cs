/*
 * Keeps a list of child entity IDs for an entity. The add methods create the list on first use, so
 * a default or freshly pooled component needs no setup before adding. Duplicate IDs are not
 * filtered.
 */
using System.Collections.Generic;
using Generator;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 23, DontExposeToUnity = true, Serialize = true)]
    [EZComponent("EZVegetationWorld", 23, DontExposeToUnity = true, Serialize = true)]
    [EZComponent("EZInterWorld", 23, DontExposeToUnity = true, Serialize = true)]
    [EZComponent("EZMiscWorld", 23, DontExposeToUnity = true, Serialize = true)]
    public struct ChildrenComponent
    {
        public List<int> childEntities;

        /// <summary>
        /// Appends the ID even if it is already in the list.
        /// </summary>
        public void AddChild(int entity)
        {
            if (childEntities == null)
            {
                childEntities = new List<int>();
            }
            childEntities.Add(entity);
        }

        public void AddChildren(IEnumerable<int> children)
        {
            if (childEntities == null)
            {
                childEntities = new List<int>();
            }
            foreach(var entity in children)
            {
                childEntities.Add(entity);
            }
        }

        /// <summary>
        /// Removes only the first matching ID and returns false when the ID is absent.
        /// </summary>
        public bool RemoveChild(int entity)
        {
            return childEntities.Remove(entity);
        }
    }
}
