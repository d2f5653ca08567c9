using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time and each starts on a cleared world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Host.clear();
	}

	const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	protected static void set_field(object target, string name, object value)
	{
		for (var type = target.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, ANY);
			if (field != null) { field.SetValue(target, value); return; }
		}
		throw new System.MissingFieldException(target.GetType().Name, name);
	}

	protected static T get_field<T>(object target, string name)
	{
		for (var type = target.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, ANY);
			if (field != null) return (T)field.GetValue(target);
		}
		throw new System.MissingFieldException(target.GetType().Name, name);
	}

	protected static void call(object target, string method, params object[] args)
	{
		target.GetType().GetMethod(method, ANY).Invoke(target, args);
	}
}

/// <summary>
/// A test against the game server stand-in, started on the address that the client's settings name.
/// </summary>
public abstract class ServerTest : GameTest, System.IDisposable
{
	protected readonly GameServerStub.Server server = new GameServerStub.Server();

	protected ServerTest()
	{
		TextAsset settings = Resources.Load("settings") as TextAsset;
		this.server.start(JsonFx.Json.JsonReader.Deserialize<CMirotraApiManager.Settings>(settings.text).serverinfo_addr);
	}

	public void Dispose()
	{
		this.server.stop();
	}

	/// <summary>
	/// A new local user, connected as the game does: server info sets the API host.
	/// </summary>
	protected void start_as_new_user()
	{
		CDataManager.Instance.create_user_by_local_data();
		bool connected = false;
		new GameObject("serverinfo").AddComponent<CServerInfoManager>().get_serverinfo(() => connected = true);
		Assert.True(Host.run_until(() => connected));
	}
}
