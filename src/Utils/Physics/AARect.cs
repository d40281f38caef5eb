/*
 * 2D axis-aligned rectangle whose min and max are computed only by the constructor.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Utils.Physics
{
	public struct AARect
	{
		public Vector2 center;
		public Vector2 halfSize;

		public Vector2 min;
		public Vector2 max;

		public AARect(float centerX, float centerY, float halfSizeX, float halfSizeY)
		{
			center = new Vector2(centerX, centerY);
			halfSize = new Vector2(halfSizeX, halfSizeY);

			min = center - halfSize;
			max = center + halfSize;
		}

		/// <summary>
		/// Clears the caller's list and fills it in the order (-x,-y), (+x,-y), (-x,+y), (+x,+y),
		/// so index 3 is the max corner.
		/// </summary>
		public void ExtractCornerPoints(List<Vector2> cornerPoints)
		{
			cornerPoints.Clear();
			cornerPoints.Add(center + new Vector2(-halfSize.x, -halfSize.y));
			cornerPoints.Add(center + new Vector2(halfSize.x, -halfSize.y));
			cornerPoints.Add(center + new Vector2(-halfSize.x, halfSize.y));
			cornerPoints.Add(center + new Vector2(halfSize.x, halfSize.y));
		}
	}
}
