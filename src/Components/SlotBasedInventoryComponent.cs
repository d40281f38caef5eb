using System;
using System.Runtime.CompilerServices;
using Data;
using Generator;
using Leopotam.EcsLite;
using OdinSerializer;
using UnityEngine;
using Unity.Mathematics;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using float2 = Unity.Mathematics.float2;
using float3 = Unity.Mathematics.float3;
using float4 = Unity.Mathematics.float4;
using int2 = Unity.Mathematics.int2;
using int3 = Unity.Mathematics.int3;
using int4 = Unity.Mathematics.int4;
using quaternion = Unity.Mathematics.quaternion;

namespace Components
{
	/// <summary>
	/// Slot inventory: the first slotCount slots hold resources and the item slots follow them. It
	/// also counts settlers so the carrier's vehicle tag stays in step with them.
	/// </summary>
	[Serializable]
	[EZComponent("EZInterWorld", 126, DontExposeToUnity = false, Serialize = true)]
	[EZComponent("EZMiscWorld", 125, DontExposeToUnity = false, Serialize = true)]
	public struct SlotBasedInventoryComponent : IEntity
	{
		/// <summary>
		/// Tag bit of the tag that marks vehicles carrying settlers.
		/// </summary>
		private const ulong TagVehicleWithSettlersBit = 536870917ul;

		[OdinSerialize]
		private int entity;
		public int Entity => entity;
		
		public int slotCount;
		public int itemSlotCount;
		
		/// <summary>
		/// Contains the entity counts per slot
		/// </summary>
		[HideInInspector, OdinSerialize] private ResourceAmount[] slots;

		/// <summary>
		/// Contains the amount of settlers in this inventory.
		/// </summary>
		public int settlerCount;

		/// <summary>
		/// Clones this inventory, including a copy of its slots.
		/// </summary>
		public readonly SlotBasedInventoryComponent CloneInventory()
		{
			// Copying the struct would share the slots array, so a new array is built below to
			// keep the clone separate.
			SlotBasedInventoryComponent clone = this;

			clone.slots = new ResourceAmount[TotalSlotCount];
			clone.settlerCount = settlerCount;
			clone.itemSlotCount = itemSlotCount;
			clone.slotCount = slotCount;
			
			// Copies TotalSlotCount entries, so slots must be at least that long.
			System.Array.Copy(slots, clone.slots, TotalSlotCount);

			return clone;
		}
		
		/// <summary>
		/// The number of slots this inventory has in total.
		/// </summary>
		public readonly int TotalSlotCount => slotCount + itemSlotCount;

		/// <summary>
		/// The number of the first slot that holds item.
		/// </summary>
		public readonly int ItemStartSlot => slotCount;

		/// <summary>
		/// Returns true if the slot at slot index is empty.
		/// </summary>
		public readonly bool IsSlotEmpty(int slot) => slots[slot].Amount == 0;
		
		public void Init(int entity)
		{
			this.entity = entity;
			// Allocates only when missing, so slots already loaded from a save are kept even if
			// the counts have changed.
			if (slots == null || slots.Length == 0)
			{
				slots = new ResourceAmount[TotalSlotCount];
			}
		}

		public void UpgradeInventory(int slotCount, int itemSlotCount)
		{
			this.slotCount = slotCount;
			this.itemSlotCount = itemSlotCount;
			settlerCount = 0;

			// All contents are discarded below, including settlers, so the tag must go too.
			RemoveTagVehicleWithSettlers();
			
			slots = new ResourceAmount[TotalSlotCount];
		}

		/// <summary>
		/// Returns the data from the specific slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public readonly ResourceAmount GetSlotData(int slot)
		{
			return slots[slot];
		}
		
		/// <summary>
		/// Removes the amount of the resource, starting with the last slot, until the amount is removed.
		/// </summary>
		public void RemoveResource(ResourceAmount resourceAmount)
		{
			RemoveResource(resourceAmount.ResourceID, resourceAmount.Amount);
		}
		
		/// <summary>
		/// Removes the amount of the resource, starting with the last slot, until the amount is removed.
		/// </summary>
		public void RemoveResource(int resourceID, int removeAmount)
		{
			for (int i = slots.Length - 1; i >= 0; i--)
			{
				ref ResourceAmount ra = ref slots[i];
				
				if (ra.ResourceID != resourceID) continue;
				
				int remove = Mathf.Min(removeAmount, ra.Amount);

				ra.DecreaseAmount(remove);
				removeAmount -= remove;

				// Any slot may match, item slots included; only adult and child IDs change the
				// settler count.
				if (resourceID == ModIndexAccess.res_adult || resourceID == ModIndexAccess.res_child)
				{
					settlerCount -= remove;
				}

				// Tag removal happens only when this call actually took settlers out.
				if (settlerCount == 0 && remove > 0)
				{
					RemoveTagVehicleWithSettlers();
				}

				// Leaves the loop once nothing is left to take; a remainder left after all slots
				// is dropped silently.
				if (removeAmount == 0) return;
			}
		}
		
		/// <summary>
		/// Checks if the given amount can be removed.
		/// </summary>
		public bool CanRemoveAmount(ResourceAmount resAmount)
		{
			return CanRemoveAmount(resAmount.ResourceID, resAmount.Amount);
		}
		
		/// <summary>
		/// Checks if the given amount can be removed.
		/// </summary>
		public bool CanRemoveAmount(int resourceID, int amount)
		{
			for (int i = 0, length = slots.Length; i < length; i++)
			{
				ResourceAmount ra = slots[i];
				if (ra.ResourceID != resourceID) continue;

				// Counts across slots: 3 in one slot and 4 in another cover a request of 6.
				if ((amount -= ra.Amount) <= 0) return true; // amount <= 0 means thats enough left to remove
			}

			return false;
		}

		/// <summary>
		/// Returns true, if the resource amount can fit in this inventory.
		/// </summary>
		public bool CanAddAmount(ResourceAmount resource, int maxResourcesPerSlot, bool isItem)
		{
			return CanAddAmount(resource.ResourceID, resource.Amount, maxResourcesPerSlot, isItem);
		}
		
		/// <summary>
		/// Adds the amount to the inventory.
		/// </summary>
		public void AddResource(ResourceAmount resourceAmount, int maxResourcesPerSlot, bool isItem)
		{
			AddResource(resourceAmount.ResourceID, resourceAmount.Amount, maxResourcesPerSlot, isItem);
		}

		/// <summary>
		/// Empties the specific slot with the given resource.
		/// </summary>
		public ResourceAmount ClearSlot(int slotId, int resourceId)
		{
			// also decrease settler count if necessary
			if (ModIndexAccess.IsSettler(resourceId) && slots[slotId].Amount > 0)
			{
				// The whole slot's amount is taken off at once, before the slot is cleared.
				settlerCount -= slots[slotId].Amount;

				if (settlerCount == 0)
				{
					RemoveTagVehicleWithSettlers();
				}
			}
			
			slots[slotId].Clear(resourceId);
			return slots[slotId];
		}

		/// <summary>
		/// Adds the amount to the inventory, filling the slots from the first to the last.
		/// </summary>
		public void AddResource(int resourceID, int addAmount, int maxResourcesPerSlot, bool isItem)
		{
			int startSlot = isItem ? ItemStartSlot : 0;
			int maxSlot = isItem ? TotalSlotCount : slotCount;

			for (int i = startSlot, iEnd = maxSlot; i < iEnd; i++)
			{
				ref ResourceAmount ra = ref slots[i];
				
				// An empty slot is claimed for this ID, so the add can fill it.
				if (ra.Amount == 0)
				{
					ra.Clear(resourceID);
				}

				if (ra.ResourceID != resourceID) continue;
				
				// Fills up to the per-slot limit: 7 held, a limit of 10 and 5 to add puts in 3 and
				// carries 2.
				int newAmount = Mathf.Min(addAmount, maxResourcesPerSlot - ra.Amount);
				ra.IncreaseAmount(newAmount);
				addAmount -= newAmount;

				// also increase the settler count if necessary
				if (resourceID == ModIndexAccess.res_adult || resourceID == ModIndexAccess.res_child)
				{
					// The tag is added only when going from zero to at least one settler.
					if (settlerCount == 0 && newAmount > 0)
					{
						AddTagVehicleWithSettlers();
					}
					settlerCount += newAmount;
				}

				// If the slots run out first, the remainder is dropped without notice; check
				// CanAddAmount beforehand.
				if (addAmount == 0) return;
			}
		}

		/// <summary>
		/// Checks if the given amount fits in this inventory but does not modifiy anything.
		/// </summary>
		public bool CanAddAmount(int resourceID, int amount, int maxResourcesPerSlot, bool isItem)
		{
			int startSlot = isItem ? ItemStartSlot : 0;
			int maxSlot = isItem ? TotalSlotCount : slotCount;
			
			for (int i = startSlot, iEnd = maxSlot; i < iEnd; i++)
			{
				ResourceAmount ra = slots[i];
				if (ra.ResourceID == resourceID || ra.Amount == 0)
				{
					// The same per-slot room used by AddResource: a slot holding 7 with a limit of
					// 10 adds 3 of room.
					amount -= maxResourcesPerSlot - ra.Amount;
				}
				
				if (amount <= 0) return true;
			}

			return false;
		}

		/// <summary>
		/// Adds the resources to the given slot, replacing its resource if the ID differs.
		/// </summary>
		public void AddToSlot(int slotId, ResourceAmount resourceAmount)
		{
			AddToSlot(slotId, resourceAmount.ResourceID, resourceAmount.Amount);
		}
		
		/// <summary>
		/// Adds the resources to the given slot, replacing its resource if the ID differs.
		/// </summary>
		public void AddToSlot(int slotId, int resourceID, int amount)
		{
			// A different ID overwrites the slot and discards whatever it held, with no settler
			// count adjustment.
			if (resourceID != slots[slotId].ResourceID)
			{
				slots[slotId].Clear(resourceID);
			}
			slots[slotId].IncreaseAmount(amount);
				
			// also increase the settler count if necessary
			if (resourceID == ModIndexAccess.res_adult || resourceID == ModIndexAccess.res_child)
			{
			    if (settlerCount == 0 && amount > 0)
			    {
			        AddTagVehicleWithSettlers();
			    }
			    settlerCount += amount;
			}
		}

		/// <summary>
		/// Currently this only works with a packed world.
		/// </summary>
		private void AddTagVehicleWithSettlers()
		{
			// Entity 0 is treated as having no owner, so no tag is written for it.
			if (Entity != 0)
			{
				EcsWorld.GetPackedWorld(Entity, true).AddTag(Entity, TagVehicleWithSettlersBit);
			}
		}

		/// <summary>
		/// Currently this only works with a packed world.
		/// </summary>
		private void RemoveTagVehicleWithSettlers()
		{
			if (Entity != 0)
			{
				EcsWorld.GetPackedWorld(Entity, true).RemoveTag(Entity, TagVehicleWithSettlersBit);
			}
		}

		/// <summary>
		/// Removes the resource from the specific slot.
		/// </summary>
		public void RemoveFromSpecificSlot(int slotId, ResourceAmount resourceAmount)
		{
			RemoveFromSpecificSlot(slotId, resourceAmount.ResourceID, resourceAmount.Amount);
		}

		/// <summary>
		/// Removes the resource from the specific slot.
		/// </summary>
		public void RemoveFromSpecificSlot(int slotId, int resourceID, int amount)
		{
			// The slot's resource ID is not checked against resourceID before decreasing.
			slots[slotId].DecreaseAmount(amount);

			// also decrease the settler count if necessary
			if (resourceID == ModIndexAccess.res_adult || resourceID == ModIndexAccess.res_child)
			{
				settlerCount -= amount;

				if (settlerCount == 0 && amount > 0)
				{
					RemoveTagVehicleWithSettlers();
				}
			}
		}
		
		/// <summary>
		/// Returns the amount of a specific resource that is available in this inventory.
		/// </summary>
		public readonly int GetTotalResourceAmountInInventory(int resourceID)
		{
			int result = 0;

			// iterate over all slots
			for (int i = 0; i < TotalSlotCount; i++)
			{
				var a = GetSlotData(i);
				if (a.ResourceID == resourceID)
				{
					result += a.Amount;
				}
			}

			return result;
		}
	}
}
