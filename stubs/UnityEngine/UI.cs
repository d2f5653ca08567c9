// Stand-in for UnityEngine.UI: an empty stand-in namespace (src names it in a using, calls nothing).
namespace UnityEngine.UI
{
	internal class empty_namespace { }
}
