/*
 * Draws a button that loads a named scene asynchronously in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class SceneChanger : MonoBehaviour 
{

    IEnumerator Load()
    {
        
        AsyncOperation async =Application.LoadLevelAsync("scenefor1130_zz");
        // Resumes only after the scene finishes loading.
        yield return async;
    }
 

    void  OnGUI()
    {
        if (GUI.Button(new Rect(50f, 50f, 100f, 100f), "load"))
        {
            StartCoroutine(Load());
        }
    }
}
