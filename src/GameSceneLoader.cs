/*
 * On start, asynchronously loads sceneGameMaster, which replaces the current scene when loading
 * completes.
 */
using UnityEngine;
using System.Collections;

public class GameSceneLoader : MonoBehaviour
{

    void Start()
    {
        StartCoroutine(GotoGameScene());
    }

    IEnumerator GotoGameScene()
    {
        AsyncOperation async = Application.LoadLevelAsync("sceneGameMaster");
        yield return async;
    }


   


}
