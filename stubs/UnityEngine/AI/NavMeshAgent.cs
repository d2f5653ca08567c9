// Stand-in for UnityEngine.AI.NavMeshAgent: only the speed setting; no navigation.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
	}
}
