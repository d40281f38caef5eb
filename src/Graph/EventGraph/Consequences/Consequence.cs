/*
 * Declares the consequence node types of the event graph as plain serializable data with no
 * behaviour of their own. Every concrete type derives from the abstract Consequence, which
 * implements INode, and is tagged with NodeAttribute under the "Events" category. Fields marked
 * GraphDisplay are the ones exposed for editing, some only in the inspector or the node view. The
 * sandstorm, sanded, rain and drought nodes go through RelativeDurationConsequence, which adds a
 * start and end fraction of the parent event. No type here applies its values; field names and
 * FormerlySerializedAs entries decide which saved data loads into which field.
 */
using System;
using System.Collections.Generic;
using Data;
using GraphTools;
using NewGraph;
using UnityEngine;
using UnityEngine.Serialization;

namespace Graph.EventGraph.Consequences
{  
    /// <summary>
    /// Common base with no fields; it only ties each consequence to INode so all of them can be
    /// handled as graph nodes.
    /// </summary>
    [Serializable]
    public abstract class Consequence : INode{}
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class ResourceConsequence : Consequence
    {
        [GraphDisplay]
        public List<ResourceAmount> resourceReward;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class TechnologyConsequence : Consequence
    {
        [Tooltip("The technology that will be unlocked")][GraphDisplay]
        [StringID(StringIDAttribute.StringIDType.Technology)]
        public int technology;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class UISoundConsequence : Consequence
    {
        [Tooltip("The UI sound to play")][GraphDisplay][StringID(StringIDAttribute.StringIDType.SFX)]
        public int sound;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class OpenUIViewConsequence : Consequence
    {
        /// <summary>
        /// Held as free text rather than an enum, so nothing here checks it against the names
        /// listed in the tooltip; a misspelt value is stored as is.
        /// </summary>
        [Tooltip("The canvas type of the view to open. Possible values:\r\n- MainMenu\r\n- Ingame\r\n- Startup\r\n- BlackFade\r\n- Tooltip\r\n- Dialog\r\n- PauseMenu\r\n- LoadingScreen\r\n- IngameWorld\r\n- Expedition\r\n- Debug\r\n- SaveGame")][GraphDisplay]
        public string canvasType;
        
        [Tooltip("The view to open")][GraphDisplay]
        public string targetView;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RadiationConsequence : Consequence
    {
        /// <summary>
        /// Range only bounds editing in the Unity inspector to -1..1; it does not clamp values
        /// assigned from code.
        /// </summary>
        [Tooltip("The value to influence the radiation by. Only used if applyInstantly is true")][GraphDisplay]
        [Range(-1, 1)]
        public float influenceValue;
        
        [Tooltip("Apply the influenceValue amount instantly (true) or let the director handle the radiation amount (false - ignores influenceValue)")][GraphDisplay]
        public bool applyInstantly;
        
        /// <summary>
        /// FormerlySerializedAs makes Unity load data saved under settlerRadiationSkipThreshold
        /// into this field; the default of 1 sits at the top of its 0..1 range.
        /// </summary>
        [FormerlySerializedAs("settlerRadiationSkipThreshold")]
        [Range(0, 1)]
        [GraphDisplay]
        public float settlerRadiationTrendSkipThreshold = 1f;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class HappinessConsequence : Consequence
    {
        [Tooltip("The value to influence the happiness by") ][GraphDisplay]
        [Range(-1,1)]
        public float influenceValue;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class TutorialInfoConsequence : Consequence
    {
        [Tooltip("The entity type. Set to 'None' if no entity should be used. Else the window tries to position itself at the given entity type.")]
        [GraphDisplay(DisplayType.Inspector)]
        public EZ2EnumPool.TutorialEntityEnum entityType;
        
        [Tooltip("The alignment of the info window.")]
        [GraphDisplay(DisplayType.Inspector)]
        public TextAnchor alignment;
        
        [Tooltip("The alignment of the info window.")]
        [GraphDisplay(DisplayType.Inspector)]
        public Vector2 viewportPosition;
        
        [Tooltip("The headline loca key.")] [GraphDisplay]
        [LocaHashSelection]
        public int headline;
        
        [Tooltip("The message loca key.")] [GraphDisplay]
        [LocaHashSelection]
        public int message;
        
        /// <summary>
        /// FormerlySerializedAs loads values saved under image into identifier; renaming the field
        /// again needs another such attribute, or those values stop loading.
        /// </summary>
        [Tooltip("The name of the image to display.")][GraphDisplay]
        [FormerlySerializedAs("image")]
        public string identifier;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class VariableConsequence : Consequence
    {
        /// <summary>
        /// Per the tooltips: with increase false and targetValue 5 the variable becomes 5; with
        /// increase true and a current value of 3 it becomes 8, or 5 if this node creates it.
        /// </summary>
        [GraphDisplay]
        [GraphVariable]
        [Tooltip("The variable to set")]
        public string targetVariable;
        
        [GraphDisplay]
        [Tooltip("The value to set the variable to")]
        public int targetValue;
        
        [GraphDisplay]
        [Tooltip("If set the current value is increased by the target value. Current value is 0 if variable is created by this node.")]
        public bool increase;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class GlobalVariableConsequence : Consequence
    {
        /// <summary>
        /// Per the value tooltip, Absolute replaces the variable with value and Relative shifts it
        /// by value, so Relative with a current 10 and value -3 gives 7.
        /// </summary>
        public enum Mode
        {
            Absolute,
            Relative
        }
        
        [Tooltip("The mode to set the variable.")]
        [GraphDisplay]
        public Mode mode;
        
        [Tooltip("The variable to set")]
        [GraphDisplay]
        public string targetVariable;     
        
        [GraphDisplay]
        [Tooltip("The value to set the variable to (absolute mode) or increase/decrease its value (relative mode)")]
        public int value;
    }

    /// <summary>
    /// Abstract and without NodeAttribute, so it is reached only through subclasses. The defaults 0
    /// and 1 span the whole parent event; per the tooltips, 0.25 and 0.75 on a 60-second event
    /// would cover seconds 15 to 45. Nothing here stops relativeStart from exceeding relativeEnd.
    /// </summary>
    [Serializable]
    public abstract class RelativeDurationConsequence : Consequence
    {
        [Tooltip("Fraction of the parent event's duration at which the consequence will start. The fade-in begins here")]
        [GraphDisplay]
        [Range(0, 1)]
        public float relativeStart;
        
        [Tooltip("Fraction of the parent event's duration at which the consequence will end. The fade-out ends here")]
        [GraphDisplay]
        [Range(0, 1)]
        public float relativeEnd = 1;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class SandstormConsequence : RelativeDurationConsequence
    {
        [GraphDisplay]
        public bool setSandstormActive = true;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class SandedConsequence : RelativeDurationConsequence
    {
        [GraphDisplay]
        public bool setSandedActive = true;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class AbsoluteHealthConsequence : Consequence
    {
        /// <summary>
        /// Sets health rather than shifting it, per the tooltip, which is why its range is 0..1 and
        /// not the signed -1..1 of the influence fields above.
        /// </summary>
        [Range(0, 1)]
        [GraphDisplay]
        [Tooltip("The value to set the health to")]
        public float targetValue;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class GlobalRadiationFactorConsequence : Consequence
    {
        /// <summary>
        /// With the range 0..1 a multiplication can only keep or shrink the factor: per the
        /// tooltip, 0.5 applied to a factor of 0.8 gives 0.4.
        /// </summary>
        [Tooltip("The value to multiply the global radiation factor by")]
        [GraphDisplay]
        [Range(0, 1)]
        public float factor;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class TriggerEventChainConsequence : Consequence
    {
        [GraphDisplay]
        [Tooltip("The event chain to trigger")]
        [StringID(StringIDAttribute.StringIDType.Event)]
        public int eventChainToTrigger;
        
        [GraphDisplay(DisplayType.NodeView)]
        [Tooltip("Where to trigger the eventChain")]
        public Graph.EventGraph.Data.TriggerRegion triggerRegion;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class UnlockAchievementConsequence : Consequence
    {
        [Tooltip("The achievement to unlock") ][GraphDisplay]
        public string achievementId;
        
        [Tooltip("The achievement method for unlocking") ][GraphDisplay]
        public AchievementUnlockMethod unlockMethod;
        
        /// <summary>
        /// Defaults to 1 and, per its tooltip, matters only when unlockMethod is Progress.
        /// </summary>
        [Tooltip("If method type = Progress, assign the integer progress of the achievement") ][GraphDisplay]
        public int progress = 1;
    }
    
    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class SicknessConsequence : Consequence
    {
        [GraphDisplay]
        public bool setSicknessActive = true;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class RainConsequence : RelativeDurationConsequence
    {
        [GraphDisplay]
        public bool setRainActive = true;
    }

    [NodeAttribute(categories = "Events")]
    [Serializable]
    public class DroughtConsequence : RelativeDurationConsequence
    {
        [GraphDisplay]
        [Tooltip("Whether or not this consequence sets the drought active")]
        public bool setDroughtActive = true;
    }
}
