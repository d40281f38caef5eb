/*
 * 3D counterpart of Circle: a center and a radius.
 */
using UnityEngine;

namespace Utils.Physics
{
	public struct Sphere
	{
		public Vector3 center;
		public float radius;

		public Sphere(Vector3 center, float radius)
		{
			this.center = center;
			this.radius = radius;
		}
	}
}
