// Stand-in for the pathfinding library's navmesh cut component (Pathfinding), which is not here: the
// settings of a rectangular cut that the game's data reads. Nothing is cut here.
using UnityEngine;

namespace Pathfinding
{
    public class NavmeshCut : MonoBehaviour
    {
        public Vector2 rectangleSize = new Vector2(1f, 1f);
        public bool useRotationAndScale;
        public float height = 1f;
        public Vector3 center;
    }
}
