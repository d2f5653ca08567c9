/*
 * Empty data class among the user data models, with no members.
 */
namespace GameServer.Models.userdata
{
	public class BuffSkill
	{
	}
}
