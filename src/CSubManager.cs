/*
 * Base manager component; its initialize is empty for subclasses to override.
 */
using UnityEngine;

public class CSubManager : MonoBehaviour
{
	public virtual void initialize()
	{
	}
}
