/*
 * Overlap and containment tests for the shapes in Utils.Physics. All are done with squared
 * distances or min/max bounds, so no square roots are taken.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Utils.Physics
{
	public static class Intersection
	{
		/// <summary>
		/// Folds the circle center into the rect's first quadrant, then clamps the offset past the
		/// half size to zero. Example: a rect at the origin with half size (1,1) and a circle at
		/// (3,1) with radius 2 give (2,0), squared length 4 &lt;= 4, so touching counts.
		/// </summary>
		public static bool Intersect(Circle circle, AARect aaRect)
		{
			Vector2 circleDistance = circle.center - aaRect.center;
			circleDistance.x = Mathf.Abs(circleDistance.x);
			circleDistance.y = Mathf.Abs(circleDistance.y);

			Vector2 cornerDistance = Vector2.Max(circleDistance - aaRect.halfSize, Vector2.zero);

			return Vector2.Dot(cornerDistance, cornerDistance) <= (circle.radius * circle.radius);
		}

		/// <summary>
		/// Uses each rect's stored min and max; shared edges count as intersecting.
		/// </summary>
		public static bool Intersect(AARect rect1, AARect rect2)
		{
			bool notIntersecting = rect1.min.x > rect2.max.x || rect1.max.x < rect2.min.x || rect1.min.y > rect2.max.y || rect1.max.y < rect2.min.y;

			return !notIntersecting;
		}

		public static bool Intersect(Sphere sphere, AABB aabb)
		{
			Vector3 distance = sphere.center - aabb.center;
			distance.x = Mathf.Abs(distance.x);
			distance.y = Mathf.Abs(distance.y);
			distance.z = Mathf.Abs(distance.z);

			Vector3 cornerDistance = Vector3.Max(distance - aabb.halfSize, Vector3.zero);

			// Unlike the circle test, this uses strict <, so a sphere that only touches the box
			// does not intersect.
			return Vector3.Dot(cornerDistance, cornerDistance) < sphere.radius * sphere.radius;
		}

		public static bool PointInside(Vector2 p, Circle circle)
		{
			return (p - circle.center).sqrMagnitude <= circle.radius * circle.radius;
		}

		public static bool PointInside(Vector3 p, Sphere sphere)
		{
			return (p - sphere.center).sqrMagnitude <= sphere.radius * sphere.radius;
		}

		public static bool PointInside(Vector3 p, AABB aabb)
		{
			if (p.x <= aabb.max.x && p.x >= aabb.min.x && p.y <= aabb.max.y && p.y >= aabb.min.y && p.z <= aabb.max.z && p.z >= aabb.min.z)
				return true;
			else
				return false;
		}

		public static bool PointInside(Vector2 p, AARect aaRect)
		{
			if (p.x <= aaRect.max.x && p.x >= aaRect.min.x && p.y <= aaRect.max.y && p.y >= aaRect.min.y)
				return true;
			else
				return false;
		}
	}
}
