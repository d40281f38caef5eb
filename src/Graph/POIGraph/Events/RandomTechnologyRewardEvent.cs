/*
 * Event node storing which technology category a random reward may come from. All is the first
 * enum member, so it is the default.
 */
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class RandomTechnologyRewardEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        public RandomTechnologyType allowedTechnologyTypes;
        
        public enum RandomTechnologyType
        {
            All,
            Seed,
            Building,
            Entity
        }
    }
}
