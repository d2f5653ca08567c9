/*
 * Copies the character index and level out of a Character into a small two-field object.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Hero
{
    public class HeroLevelInfo
    {
        /// <summary>
        /// There is no null check, so a null hero throws NullReferenceException; both values are
        /// ints copied once, so later changes to the hero do not show up here.
        /// </summary>
        public HeroLevelInfo(Character hero)
        {
            this.ref_char_idx = hero.ref_char_idx;
            this.level = hero.level;
        }

        public int ref_char_idx { get; set; }
        public int level { get; set; }
    }
}
