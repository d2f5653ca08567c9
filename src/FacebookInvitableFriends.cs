/*
 * JSON shapes for Facebook friend replies: a data array of users, each with id, name and picture
 * URL.
 */
using System.Collections.Generic;

public class FacebookInvitableFriends {
	public Friends invitable_friends;

	public class Friends
	{
		public List<FacebookUser> data;
	}
}

public class FacebookUser
{
	public string id;
	public string name;
	public Picture picture;

	public class Picture 
	{
		public Data data;

		public class Data
		{
			public string url;
		}
	}
}
