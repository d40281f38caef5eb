/*
 * Base MonoBehaviour whose subclasses hand out their component data as an untyped object.
 */
using Leopotam.EcsLite;
using Generator;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components
{
	public abstract class UnityComponent : MonoBehaviour
	{
		public abstract object GetData();
	}
}
