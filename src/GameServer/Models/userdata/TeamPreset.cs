/*
 * A numbered team of hero slots, and a list of presets searched by number.
 */
using System;
using System.Collections.Generic;

namespace GameServer.Models.userdata
{
	public class TeamPreset
	{
		public byte preset_number { get; set; }

		// ref_char_idx per slot.
		public List<int> heroes { get; set; }

		public TeamPreset()
		{
			this.heroes = new List<int>();
		}
	}

	public class TeamPresetList : List<TeamPreset>
	{
		public bool exists(Predicate<TeamPreset> match)
		{
			return this.Exists(match);
		}

		public TeamPreset find(byte preset_number)
		{
			// Null when no preset has this number.
			return this.Find(obj => obj.preset_number == preset_number);
		}
	}
}
