/*
 * Axis-aligned box; min and max are derived once in the constructor and go stale if center or
 * halfSize change later.
 */
using UnityEngine;

namespace Utils.Physics
{
	public struct AABB
	{
		public Vector3 center;
		public Vector3 halfSize;

		public Vector3 min;
		public Vector3 max;

		public AABB(Vector3 center, Vector3 halfSize)
		{
			this.center = center;
			this.halfSize = halfSize;

			this.min = this.center - this.halfSize;
			this.max = this.center + this.halfSize;
		}
	}
}
