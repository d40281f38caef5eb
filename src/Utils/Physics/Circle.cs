/*
 * Circle in 2D given by a center and a radius, used by Intersection.
 */
using UnityEngine;

namespace Utils.Physics
{
	public struct Circle
	{
		public Vector2 center;
		public float radius;

		public Circle(float centerX, float centerY, float radius)
		{
			center = new Vector2(centerX, centerY);
			this.radius = radius;
		}
	}
}
