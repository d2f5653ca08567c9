/*
 * Static helpers that check whether a scene is loaded and load one asynchronously as a coroutine,
 * reporting progress each frame and calling a finish callback once done; the caller must run the
 * returned enumerator, for example with StartCoroutine.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CAsyncSceneLoader
{
    /// <summary>
    /// Checks every currently loaded scene for an exact, case-sensitive name match.
    /// </summary>
    public static bool exist(string name)
    {
        for (int i = 0; i < SceneManager.sceneCount; ++i)
        {
            if (SceneManager.GetSceneAt(i).name.Equals(name))
            {
                return true;
            }
        }

        return false;
    }

    public static IEnumerator routine_load_by_name(string nextLevel, LoadSceneMode mode, Action<float> callback_progress, Action callback_finished)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(nextLevel, mode);
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            callback_progress(async.progress);
            // Unity holds progress at 0.9 while activation is off, so passing 0.8 lets the scene
            // activate and the loop reach isDone.
            async.allowSceneActivation = (async.progress > 0.8);
            yield return null;
        }

        callback_finished();
    }

    public static IEnumerator routine_load_by_index(int scene_index, LoadSceneMode mode, Action<float> callback_progress, Action callback_finished)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(scene_index, mode);
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            callback_progress(async.progress);
            async.allowSceneActivation = (async.progress > 0.8);
            yield return null;
        }

        callback_finished();
    }
}
