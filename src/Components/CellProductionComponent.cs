/*
 * Stores the crop cells placed by one producing entity as parallel arrays that share one index:
 * position, mesh instance and ripeness per cell, plus 16 original detail mesh bytes per cell in
 * originalMeshIDs. AddCell appends at index cellCount and RemoveCell fills the gap with the last
 * cell, so live cells occupy indices 0 to cellCount - 1 and the arrays keep spare capacity beyond
 * that. Removed cells are logged with their mesh instance and detail bytes in the _removed
 * buffers. Upgrade takes runtime state from another instance and AfterLoad takes configured
 * settings.
 */
using Components;
using Generator;
using Data;
using PropertyAttribute = UnityEngine.PropertyAttribute;
using StringIDType = StringIDAttribute.StringIDType;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 96, DontExposeToUnity = false, Serialize = true)]
    public struct CellProductionComponent : IUpgradeableComponent, IAfterLoad
    {
        [UnityEngine.HideInInspector]
        public int currentSeedTechnology;
        [UnityEngine.Tooltip("The allowed ground types that cells can be placed on")]
        public GroundType[] allowedGroundTypes;
        [UnityEngine.Tooltip("Maximum cell amount that can be placed. Production speed can only be maxed out if all cells are placed.")]
        public int maxCells;
        [UnityEngine.HideInInspector]
        public int cellCount;

        [UnityEngine.HideInInspector] public int _removedCellCount;
        [UnityEngine.HideInInspector] public int _addedCellCount;
        [UnityEngine.HideInInspector] public RemovedCell[] _removedCells;
        [UnityEngine.HideInInspector] public byte[] _removedCellDetailMeshIDs;

        [UnityEngine.HideInInspector]
        public CellPos[] cellPositions;
        [System.NonSerialized]
        [UnityEngine.HideInInspector]
        public uint[] meshInstances;
        [UnityEngine.HideInInspector]
        public byte[] originalMeshIDs;
        [UnityEngine.HideInInspector]
        public float[] ripeness;
        /// <summary>
        /// Fraction of the cap in use: 8 of 16 cells gives 0.5. With maxCells at 0 the float
        /// division yields infinity or NaN instead of throwing.
        /// </summary>
        public float CellCountFactor => (float)this.cellCount / this.maxCells;

        /// <summary>
        /// Copies the cell state (counts, removal log, positions, mesh data, ripeness) from the
        /// incoming instance and keeps this instance's maxCells, allowedGroundTypes and
        /// currentSeedTechnology. Arrays are assigned by reference, so both structs share the same
        /// array objects afterwards.
        /// </summary>
        public void Upgrade(object _incoming)
		{
            var incoming = (CellProductionComponent)_incoming;
            this.cellCount = incoming.cellCount;
            this._addedCellCount = incoming._addedCellCount;
            this._removedCellCount = incoming._removedCellCount;
            this._removedCells = incoming._removedCells;
            this._removedCellDetailMeshIDs = incoming._removedCellDetailMeshIDs;
            this.cellPositions = incoming.cellPositions;
            this.meshInstances = incoming.meshInstances;
            this.originalMeshIDs = incoming.originalMeshIDs;
            this.ripeness = incoming.ripeness;
        }


        /// <summary>
        /// All four arrays must be non-null, since their Length is read. When full, each per-cell
        /// array grows by 16 slots and originalMeshIDs by 16 * 16 = 256 bytes; for example, 16
        /// cells at capacity 16 become capacity 32 with 512 detail bytes. Coordinates are stored as
        /// short, so values outside that range are truncated.
        /// </summary>
        public void AddCell(int cellPosX, int cellPosY, float initialRipeness)
        {
            if (this.cellCount >= this.cellPositions.Length)
            {
                var arrayGrowBlockSize = 16;
                System.Array.Resize(ref this.cellPositions, this.cellPositions.Length + arrayGrowBlockSize);
                System.Array.Resize(ref this.meshInstances, this.meshInstances.Length + arrayGrowBlockSize);
                System.Array.Resize(ref this.ripeness, this.ripeness.Length + arrayGrowBlockSize);
                int plantCount = 16;
                System.Array.Resize(ref this.originalMeshIDs, this.originalMeshIDs.Length + arrayGrowBlockSize * plantCount);
            }

            this.cellPositions[this.cellCount] = new CellPos(){x = (short)cellPosX, y = (short)cellPosY};
            ripeness[this.cellCount] = initialRipeness;
            this._addedCellCount++;
            this.cellCount++;
        }

        public void OnSavegameLoaded()
        {
            // meshInstances is NonSerialized, so a loaded savegame does not bring it back. It is
            // reallocated to the capacity of cellPositions, with every entry starting at 0.
            this.meshInstances = new uint[this.cellPositions.Length];
        }

        /// <summary>
        /// Removal moves the last live cell into the found slot: its position, 16 detail bytes and
        /// ripeness are copied over, while the mesh instances are swapped, so the removed instance
        /// id lands just past the live range. Example: with cells A, B, C, removing A leaves C, B
        /// with count 2 and A's instance at index 2. Before the move, A's position, instance id and
        /// detail bytes are appended to the removal log. When full, those buffers grow by 8 entries
        /// and 8 * 16 bytes.
        /// </summary>
        public void RemoveCell(int cellPosX, int cellPosY) 
        {
            var plantCount = 16;
            for (int cellIndex = 0; cellIndex < this.cellCount; cellIndex++)
            {
                if (this.cellPositions[cellIndex].x == cellPosX && this.cellPositions[cellIndex].y == cellPosY)
                {
                    // increase buffer size if needed
                    if (this._removedCellCount >= this._removedCells.Length)
                    {
                        var arrayGrowBlockSize = 8;
                        System.Array.Resize(ref this._removedCells, this._removedCells.Length + arrayGrowBlockSize);
                        System.Array.Resize(ref this._removedCellDetailMeshIDs, this._removedCellDetailMeshIDs.Length + arrayGrowBlockSize * plantCount);
                    }
                    ref var removedCell = ref this._removedCells[this._removedCellCount];
                    removedCell.cellPos = this.cellPositions[cellIndex];
                    removedCell.meshInstanceID = this.meshInstances[cellIndex];

                    this.cellPositions[cellIndex] = this.cellPositions[this.cellCount - 1];

                    for (int plantIndex = 0; plantIndex < plantCount; plantIndex++)
                    {
                        this._removedCellDetailMeshIDs[this._removedCellCount * plantCount + plantIndex] = this.originalMeshIDs[cellIndex * plantCount + plantIndex];
                        this.originalMeshIDs[cellIndex * plantCount + plantIndex] = this.originalMeshIDs[(this.cellCount - 1) * plantCount + plantIndex];
                    }

                    this.ripeness[cellIndex] = this.ripeness[this.cellCount - 1];

                    var swapMesh = this.meshInstances[cellIndex];
                    this.meshInstances[cellIndex] = this.meshInstances[this.cellCount - 1];
                    this.meshInstances[this.cellCount - 1] = swapMesh;

                    this._removedCellCount++;
                    this.cellCount--;
                }
            }
        }

        /// <summary>
        /// Takes only the configured settings, maxCells and allowedGroundTypes, from the incoming
        /// instance; these are the fields Upgrade leaves alone.
        /// </summary>
        public void AfterLoad(object _incoming)
        {
            var incoming = (CellProductionComponent)_incoming;
            this.maxCells = incoming.maxCells;
            this.allowedGroundTypes = incoming.allowedGroundTypes;
        }


        public struct CellPos
        {
            public short x;
            public short y;
        }

        public struct RemovedCell
        {
            public CellPos cellPos;
            public uint meshInstanceID;
        }
    }
}
