using UnityEngine;

public class CPower : MonoBehaviour
{
    /// <summary>
    /// 파워를 적용시킬 타겟 오브젝트의 Transform 을 지정
    /// </summary>
    [SerializeField]
    private Transform target;

    /// <summary>
    /// 행성이 충돌할때 발산시키는 힘의 값
    /// </summary>
    [SerializeField]
    private float power;


    void Update()
    {

        // On every click, each rigidbody under target is turned into a dynamic body and pushed
        // along this object's forward axis.
        if (Input.GetMouseButtonDown(0))
        {
            var rigids = target.GetComponentsInChildren<Rigidbody>();

            for (int i = 0; i < rigids.Length; ++i)
            {
                Vector3 dir = transform.rotation * Vector3.forward;

                // Rigid Body 에 강체는 false
                rigids[i].isKinematic = false;
                rigids[i].AddForce(dir * power, ForceMode.Impulse);
            }
        }
    }
}
