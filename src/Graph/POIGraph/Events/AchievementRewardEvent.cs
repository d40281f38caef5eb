/*
 * Graph event node that names an achievement to unlock, the unlock method to use and an integer
 * progress amount. Chaining and requirements come from POIEvent.
 */
using Data;
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class AchievementRewardEvent : POIEvent
    {
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The achievement to unlock")]
        public string achievementId;
        
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("The achievement method for unlocking")]
        public AchievementUnlockMethod unlockMethod;

        /// <summary>
        /// Defaults to 1, so a new node carries a progress of one until edited.
        /// </summary>
        [GraphDisplay(DisplayType.BothViews, Editability.None)]
        [Tooltip("If method type = Progress, assign the integer progress of the achievement")]
        public int progress = 1;
    }
}
