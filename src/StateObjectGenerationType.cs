/*
 * Offers two ways to build and toggle state components. One puts each state on a new child
 * GameObject named after its key and toggles that child. The other adds every state to the parent
 * itself.
 */
using System;
using UnityEngine;


public class CStateCreateNewObject : IStateObjectGenerationType
{
	IState IStateObjectGenerationType.make_state_object<T>( GameObject parent, Enum key )
	{
		GameObject child = new GameObject( key.ToString() );
		child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}
	void IStateObjectGenerationType.set_active( IState obj, bool flag )
	{
		( obj as MonoBehaviour ).gameObject.SetActive( flag );
	}
}

public class CStateSingleObject : IStateObjectGenerationType
{
	IState IStateObjectGenerationType.make_state_object<T>( GameObject parent, Enum key )
	{
		return parent.AddComponent<T>();
	}
	/// <summary>
	/// All states share one GameObject here, so the component is enabled or disabled instead.
	/// Coroutines are stopped first because disabling a component does not halt them.
	/// </summary>
	void IStateObjectGenerationType.set_active( IState obj, bool flag )
	{
		( obj as MonoBehaviour ).StopAllCoroutines();
		( obj as MonoBehaviour ).enabled = flag;
	}
}
