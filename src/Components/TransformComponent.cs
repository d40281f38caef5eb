using System;
using Generator;
using Leopotam.EcsLite;
using UnityEngine;

namespace Components
{
	/// <summary>
	/// Position, uniform scale and rotation; kept across upgrades through IKeepOnUpgradeComponent.
	/// </summary>
	[Serializable]
	[EZComponent("EZInterWorld", 0, InitialPoolSize = 512)]
	[EZComponent("EZMiscWorld", 0, InitialPoolSize = 4)]
	[EZComponent("EZEcsWorld", 0, InitialPoolSize = 128)]
	[EZComponent("EZVegetationWorld", 0, InitialPoolSize = 256)]
	public struct TransformComponent : IKeepOnUpgradeComponent
	{
		public Vector3 _position;
		public float _uniformScale;
		public Quaternion _rotation;

		/// <summary>
		/// Converts a position local to this transform into world space.
		/// </summary>
		public Vector3 ConvertToWorldSpace(Vector3 child)
		{
			// The rotation is normalized before building the matrix, so a slightly drifting
			// quaternion does not skew or scale the result.
			return Matrix4x4.TRS(_position, _rotation.normalized, new Vector3(_uniformScale, _uniformScale, _uniformScale)).MultiplyPoint3x4(child);
		}

		/// <summary>
		/// Converts a position local to this transform into world space in place.
		/// </summary>
		public void ConvertToWorldSpace(ref Vector3 child)
		{
			Matrix4x4 localToWorld = Matrix4x4.TRS(_position, _rotation.normalized, new Vector3(_uniformScale, _uniformScale, _uniformScale));
			child = localToWorld.MultiplyPoint3x4(child);
		}

		/// <summary>
		/// Converts a world position into the local space of this transform.
		/// </summary>
		public Vector3 ConvertToLocalSpace(Vector3 childWorldPosition)
		{
			Matrix4x4 localToWorld = Matrix4x4.TRS(_position, _rotation.normalized, new Vector3(_uniformScale, _uniformScale, _uniformScale));
			// Inverting the same TRS matrix undoes ConvertToWorldSpace. A uniform scale of zero
			// gives a singular matrix with no usable inverse.
			return localToWorld.inverse.MultiplyPoint3x4(childWorldPosition);
		}
	}
}
