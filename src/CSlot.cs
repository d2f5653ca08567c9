/*
 * Base slot component whose initialize does nothing unless overridden.
 */
using UnityEngine;

public class CSlot : MonoBehaviour
{
	public virtual void initialize()
	{
	}
}
