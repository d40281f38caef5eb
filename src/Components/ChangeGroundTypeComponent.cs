/*
 * Holds a width-by-height grid of detail mesh ids, stored row by row in one byte array.
 * ASSETPROJECT_Init sizes the grid from a cell size and the grid component's cellSize and
 * allocates the array. The get and set methods map coordinates to an array index through
 * GetCellIndex.
 */
using Generator;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZInterWorld", 24, DontExposeToUnity = false, Serialize = false)]
    [EZComponent("EZEcsWorld", 24, DontExposeToUnity = false, Serialize = false)]
    [EZComponent("EZMiscWorld", 24, DontExposeToUnity = false)]
    [EZComponent("EZVegetationWorld", 24, DontExposeToUnity = false, Serialize = false)]
    public struct ChangeGroundTypeComponent
    {
        [UnityEngine.HideInInspector]
        public byte[] backupData;
        [UnityEngine.SerializeField] 
        [OdinSerializer.OdinSerialize] 
        private int width;
        [OdinSerializer.OdinSerialize]
        [UnityEngine.SerializeField]
        private int height;
        [UnityEngine.Tooltip("DetailMeshIDs to be painted on the detailMeshTex")]
        public byte[] detailMeshIDs;

        public int Width => this.width;
        public int Height => this.height;

        public void ASSETPROJECT_Init(GridSizeComponent gridSizeComponent, int cellSize)
        {
            var zoneX = gridSizeComponent.cellSize.x;
            var zoneZ = gridSizeComponent.cellSize.y;

            // Example: cellSize 2 with a grid cellSize of 8 by 4 gives a 16-by-8 grid of 128
            // bytes.
            this.width = (int)(cellSize * zoneX);
            this.height = (int)(cellSize * zoneZ);

            var totalSize = this.width * this.height;
            this.detailMeshIDs = new byte[totalSize];
        }
        
        public void SetDetailMeshID(byte x, byte y, byte detailMeshID)
        {
            // Convert 2D coordinates to linear index
            var idx = GetCellIndex(x, y);

            // Set the pixel value to the desired value
            this.detailMeshIDs[idx] = detailMeshID;
        }

        /// <summary>
        /// Row-major: with width 16, (3, 2) maps to 2 * 16 + 3 = 35. There is no bounds check, so
        /// an x past the width lands in the next row and an index past the end throws.
        /// </summary>
        public int GetCellIndex(int x, int y)
        {
            return y * this.width + x;
        }

        public byte GetDetailMeshID(int x, int y)
        {
            var index = this.GetCellIndex(x, y);
            return this.detailMeshIDs[index];
        }
    }
}
