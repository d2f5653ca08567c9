/*
 * At startup, loads the loading scene and then the main scene, both additively, and sets the
 * loading progress to zero and starts auto progress in between.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CStartSceneManager : MonoBehaviour
{
    void Awake()
    {
        StartCoroutine(routine_start());
    }

    private IEnumerator routine_start()
    {
        // The empty callbacks mean progress and completion are ignored, and the yield makes the
        // steps below wait for the load.
        yield return StartCoroutine(CAsyncSceneLoader.routine_load_by_name("loading", LoadSceneMode.Additive, 
                (progress) => {}, 
                () => {}
        ));

        // 로딩 v UI를 보이게 해주자.
        CSingletonMonobehaviour<CLoadingManager>.Instance.update_progress(0.0f);
        // The main scene starts loading only after whatever begin_auto_progress returns has been
        // yielded.
        yield return CSingletonMonobehaviour<CLoadingManager>.Instance.begin_auto_progress(0.2f);

        // 메인 씬으로 전환해보자.
        yield return StartCoroutine(CAsyncSceneLoader.routine_load_by_name("main", LoadSceneMode.Additive, 
                (progress) => {}, 
                () => {}
        ));
    }
}
