using System.Collections.Generic;
using JsonFx.Json;

namespace GameServer.Models.userdata
{
	/// <summary>
	/// The player's data, as the server sends it and as it is saved locally.
	/// </summary>
	public class User
	{
		public UserAccount account { get; set; }
		public double gold { get; set; }
		public HeroList heroes { get; set; }
		public ItemList items { get; set; }
		public TutorialState tutorial_state { get; set; }
		public SurvivalState survival_state { get; set; }
		public StageProgress stage_progress { get; set; }
		public TeamPresetList team_presets { get; set; }
		public byte active_preset { get; set; }

		public User()
		{
			this.account = new UserAccount();
			this.heroes = new HeroList();
			this.items = new ItemList();
			this.tutorial_state = new TutorialState();
			this.survival_state = new SurvivalState();
			this.stage_progress = new StageProgress();
			this.team_presets = new TeamPresetList();
		}

		public byte get_active_preset_number()
		{
			return this.active_preset;
		}

		/// <summary>
		/// True when an item that is neither broken nor equipped fits one of the owned heroes.
		/// </summary>
		public bool exist_any_item_to_equip()
		{
			return this.items.exists(obj =>
				obj.get_item_state() != Item.ITEM_STATE.BROKEN &&
				obj.equip_char_idx == 0 &&
				this.heroes.find(RefItemList.get_item(obj.ref_item_idx).ref_char_idx) != null);
		}

		/// <summary>
		/// JSON snapshot of the game data held on this device (everything but the account).
		/// </summary>
		public string make_gamedata()
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			data["gold"] = this.gold;
			data["heroes"] = this.heroes;
			data["items"] = this.items;
			data["tutorial_state"] = this.tutorial_state;
			data["survival_state"] = this.survival_state;
			data["stage_progress"] = this.stage_progress;
			data["team_presets"] = this.team_presets;
			data["active_preset"] = this.active_preset;
			return JsonWriter.Serialize(data);
		}
	}
}
