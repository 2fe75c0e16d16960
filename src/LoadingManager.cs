/*
 * Loading scene: after a short pause loads the scene the previous screen named in SceneName
 * (the menu when none was named).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{
    public static string SceneName;

    void Start()
    {
        StartCoroutine(LoadAfterDelay());
    }

    IEnumerator LoadAfterDelay()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(string.IsNullOrEmpty(SceneName) ? "Menu" : SceneName);
    }
}
