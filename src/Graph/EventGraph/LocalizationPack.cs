/*
 * Bundles the text keys for one variant of an event: a title, plus dialog and button keys for each
 * stage the player sees (intro, acceptance, solved, failed, declined). Every key is an int loca
 * hash. The GraphLoca type on each field marks it as a name, a dialog line or a button label.
 * Event holds a list of these packs to choose from.
 */
using GraphTools;
using JetBrains.Annotations;
using NewGraph;
using UnityEngine;

namespace Graph.EventGraph
{
    [System.Serializable]
    [Node(categories = "Events")]
    public class LocalizationPack : INode
    {
        [GraphLoca(GraphLocaHashType.Name)]
        [Tooltip("The title of this event")]
        public int title;
        
        [GraphLoca(GraphLocaHashType.Dialog)]
        [Tooltip("The key shown during the acceptance state")]
        public int acceptance;
        
        [GraphLoca(GraphLocaHashType.Dialog)]
        [Tooltip("The intro loca key")]
        public int intro;
        
        [GraphLoca(GraphLocaHashType.Button)]
        [Tooltip("The intro button loca key")]
        public int introButton;
        
        [GraphLoca(GraphLocaHashType.Dialog)]
        [Tooltip("The loca key when this event is solved")]
        public int solved;
        
        [GraphLoca(GraphLocaHashType.Button)]
        [Tooltip("The button loca key when this event is solved")]
        public int solvedButton;
        
        [GraphLoca(GraphLocaHashType.Dialog)]
        [Tooltip("The loca key when this event is failed")]
        public int failed;
        
        [GraphLoca(GraphLocaHashType.Button)]
        [Tooltip("The button loca key when this event is failed")]
        public int failedButton;
        
        /// <summary>
        /// Declined has a dialog key and a matching button key, like intro, solved and failed.
        /// Acceptance has only a dialog key.
        /// </summary>
        [GraphLoca(GraphLocaHashType.Dialog)]
        [Tooltip("The loca key when the player declines this event")]
        public int declined;
        
        [GraphLoca(GraphLocaHashType.Button)]
        [Tooltip("The button loca key to decline this event")]
        public int declinedButton;
    }
}
