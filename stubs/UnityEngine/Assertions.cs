// Stand-in for UnityEngine.Assertions: an empty stand-in namespace (src names it in a using, calls nothing).
namespace UnityEngine.Assertions
{
	internal class empty_namespace { }
}
