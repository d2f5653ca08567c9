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
