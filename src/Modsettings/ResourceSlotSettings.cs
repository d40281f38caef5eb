/*
 * Holds the mappings from resource to slot by string ID. ApplyFrom replaces the whole list only
 * when the incoming settings set overwrite, and otherwise ignores the incoming mappings.
 */
using System.Collections.Generic;
using System;

namespace Modsettings
{
	[Serializable]
	public class ResourceSlotSettings
	{
		public bool overwrite;

		[Serializable]
		public class ResourceSlotMapper
		{
			[StringIDAttribute(StringIDAttribute.StringIDType.Resource)]
			public int resource;
			[StringIDAttribute(StringIDAttribute.StringIDType.ResourceSlot)]
			public int resourceSlot;
		}

		public List<ResourceSlotMapper> resourceSlots = new List<ResourceSlotMapper>();

		public void ApplyFrom(ResourceSlotSettings other)
		{
			if(other.overwrite)
			{
				resourceSlots = other.resourceSlots;
			}
		}
	}
}
