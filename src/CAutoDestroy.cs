/*
 * Destroys its own GameObject duration seconds after Start, in scaled game time.
 */
using System.Collections;
using UnityEngine;

public class CAutoDestroy : MonoBehaviour
{
    [SerializeField]
    private float duration;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(duration);
        Destroy(gameObject);
    }
}
