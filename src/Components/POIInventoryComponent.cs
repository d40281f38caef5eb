using System;
using Leopotam.EcsLite;
using System.Collections.Generic;
using Unity.Mathematics;
using UnityEngine;
using System.Runtime.CompilerServices;
using Data;
using Generator;
using Object = UnityEngine.Object;

using Components;

namespace Components
{
	/// <summary>
	/// Inventory of a point of interest, held as at most one entry per resource ID when filled only
	/// through AddResource.
	/// </summary>
	[Serializable]
	[EZComponent("EZInterWorld", 108, DontExposeToUnity = false, Serialize = true)]
	public struct POIInventoryComponent
	{
		/// <summary>
		/// An array of key value pairs of resource IDs an the their requested amount.
		/// </summary>
		public ResourceAmount[] inventory;

		/// <summary>
		/// Adds a resource of the given type, increasing the value of an existing resource amount or adding a resource amount to the array.
		/// </summary>
		/// <param name="resourceAmount">The resource amount that is to be added to the inventory.</param>
		public void AddResource(ResourceAmount resourceAmount)
		{
			// search the array for the given resource id
			for (int i = 0, size = inventory.Length; i < size; i++)
			{
				ref ResourceAmount element = ref inventory[i];
				if (element.ResourceID == resourceAmount.ResourceID)
				{
					// if its found increase the amount
					element.IncreaseAmount(resourceAmount.Amount);
					// Stops at the first match, so a second entry with the same ID is never
					// reached.
					return;
				}
			}

			// otherwise resize the inventory and add the amount
			Array.Resize(ref inventory, inventory.Length + 1);
			// Grows the array by one element on every new ID; a null inventory throws here.
			inventory[inventory.Length - 1] = resourceAmount;
		}

		/// <summary>
		/// Adds a list of resource amounts to the inventory.
		/// </summary>
		/// <param name="resourceAmount"></param>
		public void AddResources(List<ResourceAmount> resourceAmount)
		{
			for (int i = 0, length = resourceAmount.Count; i < length; i++)
			{
				AddResource(resourceAmount[i]);
			}
		}

		/// <summary>
		/// Removes an amount of a specific resource from the array.
		/// </summary>
		/// <param name="resourceAmount">The resource amount to remove</param>
		public void RemoveResource(ResourceAmount resourceAmount)
		{
			// iterate over the inventory and search for the resource
			for (int i = 0, size = inventory.Length; i < size; i++)
			{
				ref ResourceAmount element = ref inventory[i];
				if (element.ResourceID == resourceAmount.ResourceID)
				{
					// try to remove the amount or else the left amount within the resource amount
					int actualRemove = Mathf.Min(element.Amount, resourceAmount.Amount);

					// print error if the number of resources is less than the trying to remove
					if (actualRemove != resourceAmount.Amount)
					{
						// The removal is still clamped below, so the stored amount never goes
						// under zero even when this is logged.
						Debug.LogError($"Tried to remove more resources {resourceAmount.Amount} than are available in POI {element.Amount}! Resource: {element.ResourceID}");
					}

					element.DecreaseAmount(actualRemove);
					// An ID not present is silently ignored, with no error logged.
					return;
				}
			}
		}

		/// <summary>
		/// Returns the amount of resources of the given type that are within this inventory
		/// </summary>
		/// <param name="resourceId">The id of the resource</param>
		/// <returns>The amount of resources of the given type</returns>
		public int GetResourceAmount(int resourceId)
		{
			for (int i = 0, length = inventory.Length; i < length; i++)
			{
				// search for the resource id and return its amount
				if (inventory[i].ResourceID == resourceId)
				{
					return inventory[i].Amount;
				}
			}

			// The resource id was not found in the inventory, so the amount responds 0
			return 0;
		}

		/// <summary>
		/// Returns true if this inventory contains at least one item of a resource with an amount greater than 0.
		/// </summary>
		public bool HasResources()
		{
			for (int i = 0, length = inventory.Length; i < length; i++)
			{
				// check whether the resource has a positive amount
				if (inventory[i].Amount > 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
