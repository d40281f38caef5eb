/*
 * Holds a highlight color choice and alpha per entity. A shared lookup table turns the color enum
 * into an RGBA Vector4.
 */
using Generator;
using UnityEngine;

namespace Components
{
    [EZComponent("EZEcsWorld", 25, DontExposeToUnity = true, Serialize = false)]
    [EZComponent("EZVegetationWorld", 25, DontExposeToUnity = true, Serialize = false)]
    [EZComponent("EZInterWorld", 25, DontExposeToUnity = true, Serialize = false)]
    [EZComponent("EZMiscWorld", 25, DontExposeToUnity = true, Serialize = false)]
    public struct HighlightingComponent
    {
        public enum HighlightingColor
        {
            Orange,
            White,
            Turquoise,
            Hover,
            WarningRed
        }


        /// <summary>
        /// Returns the shared array itself, so writes through it change the colors for every user.
        /// </summary>
        public static Vector4[] HighlightingColorLUT
        {
            get => _highlightingColorLUT;
        }

        /// <summary>
        /// Indexed by the HighlightingColor value, so entries must stay in enum order. The table
        /// has eight slots, and the last three are zero vectors.
        /// </summary>
        static readonly Vector4[] _highlightingColorLUT =
        {
            // Orange
            new Vector4(1f,0.5f,0f,1f),
            // White
            new Vector4(1f,1f,1f,1f),
            // Turquoise
            new Vector4(0.122f,0.91f,0.843f,1f),
            // Hover
            new Vector4(1f,1f,1f,0.5f),
            // WarningRed
            Color.red,
            default(Vector4),
            default(Vector4),
            default(Vector4)
        };

    
        public HighlightingColor color;
        public float alpha;
    }
}
