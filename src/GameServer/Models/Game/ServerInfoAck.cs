/*
 * Plain data holder with a parameterless constructor and settable properties for two store version
 * numbers, a host string, a state value and two date strings.
 */
namespace GameServer.Models.Game
{
    public class ServerInfoAck
    {
        public ServerInfoAck() { }

        public int google_play_version { get; set; }
        public int apple_store_version { get; set; }
        public string gameserver_host { get; set; }
        public int state { get; set; }
        /// <summary>
        /// Dates are kept as strings, so nothing here parses or checks their format.
        /// </summary>
        public string begin_date { get; set; }
        public string end_date { get; set; }
    }
}
