/*
 * Event node that plays an animation, chosen by int ID, on an NPC entity or, per its tooltip, on
 * the triggering explorer when none is named. It can loop or hand over to a follow-up animation.
 */
using GraphTools;
using NewGraph;
using UnityEngine;

namespace Graph.POIGraph.Events
{
    [System.Serializable]
    [Node(categories = "Expeditions/Events")]
    public class PlayAnimationEvent : POIEvent
    {
        [Tooltip("The animation to play")]
        [StringID(StringIDAttribute.StringIDType.Animation)]
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        public int animation;

        [ObjectSelection(ObjectSelectionAttribute.ClassTypeEnum.Entity_NPC)]
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        [Tooltip("The object to play the animation on. If empty, the animation will play on the explorer entity that triggered this event")]
        public string animatedObject;

        /// <summary>
        /// Defaults to true, so a new node loops unless this is unchecked.
        /// </summary>
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        [Tooltip("If enabled, the animation will loop")]
        public bool loop = true;
        
        /// <summary>
        /// Defaults to -1 rather than 0, and keeps that value until an animation is picked.
        /// </summary>
        [Tooltip("If loop == false && nextAnimation != null, nextAnimation will be played looping after animation has finished.")]
        [StringID(StringIDAttribute.StringIDType.Animation)]
        [GraphDisplay(DisplayType.NodeView, Editability.None)]
        public int nextAnimation = -1;
    }
}
