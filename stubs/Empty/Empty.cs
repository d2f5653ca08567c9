// Stand-in for the namespaces GameData and TW.Reactor.Single: src `using`s them but uses nothing in them, so each holds one placeholder type.
namespace GameData
{
	internal class empty_namespace
	{
	}
}

namespace TW.Reactor.Single
{
	internal class empty_namespace
	{
	}
}
