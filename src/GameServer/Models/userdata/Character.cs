/*
 * An owned hero (table row and level) and a list of them, searched by ref_char_idx and summed by
 * level.
 */
using System;
using System.Collections.Generic;

namespace GameServer.Models.userdata
{
	public class Character
	{
		public int ref_char_idx { get; set; }
		public int level { get; set; }
	}

	public class HeroList : List<Character>
	{
		public int get_count()
		{
			return this.Count;
		}

		public Character get_at(int index)
		{
			return this[index];
		}

		public bool exists(Predicate<Character> match)
		{
			return this.Exists(match);
		}

		public Character find(int ref_char_idx)
		{
			// Null when the hero is not owned; on duplicates, the first.
			return this.Find(obj => obj.ref_char_idx == ref_char_idx);
		}

		public int get_total_hero_level()
		{
			int total = 0;
			foreach (Character hero in this)
				total += hero.level;
			return total;
		}
	}
}
