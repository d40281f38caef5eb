/*
 * Holds an entity's click sound choice: a hidden hash field, an optional custom clip and a flag
 * that selects between them. SoundHash resolves the choice so readers get one int. Unlike the
 * ambient component, its registrations under id 22 do not set Serialize.
 */
using Generator;
using StringIDType = StringIDAttribute.StringIDType;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 22, InitialPoolSize = 95)]
    [EZComponent("EZVegetationWorld", 22, InitialPoolSize = 12)]
    [EZComponent("EZInterWorld", 22, InitialPoolSize = 12)]
    [EZComponent("EZMiscWorld", 22, InitialPoolSize = 4)]
    public struct AudioOnClickComponent
    {
        [UnityEngine.Tooltip("Set to true if you want to use the assigned audioClip instead of the generic one that needs to follow naming conventions.")]
        public bool useCustomClip;
        [StringID(StringIDType.SFX)]
        [UnityEngine.Tooltip("Custom clip! Set useCustomClip to true if you want to use the one that is assigned here.")] 
        public int customClip;
        [GenerateHash(GenerateHashType.ClickSound)] 
        [UnityEngine.HideInInspector]
        public int clickSoundHash;

        /// <summary>
        /// customClip is ignored unless useCustomClip is true.
        /// </summary>
        public int SoundHash
        {
            get
            {
                if (useCustomClip)
                {
                    return customClip;
                }

                return clickSoundHash;
            }
        }
    }
}
