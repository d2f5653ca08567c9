/*
 * Makes component-based states under a parent by enum key, and toggles them.
 */
using UnityEngine;

public interface IStateObjectGenerationType
{
    IState make_state_object<T>(GameObject parent, System.Enum key) where T : Component, IState;
    void set_active(IState obj, bool flag);
}
