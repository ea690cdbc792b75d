/*
 * On each enable fades canvasFade in over duration, waits until one real second after the start,
 * then saves menu.n under "cars" and loads scene index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPageMenu : MonoBehaviour
{
    public MenuManager menu;
    public CanvasGroup canvasFade;
    public float duration = 0.5f;
    // Use this for initialization
    void Start ()
    {
	
	}

   void OnEnable()
    {
        StartCoroutine(count());
    }

    IEnumerator count()
    {
        // Taken before the fade, so fade time counts toward the second; a duration over 1 s adds
        // no extra wait.
        float waitTime = Time.realtimeSinceStartup + 1f;
        float timer = 0.0f;
        while (timer < duration)
        {
            canvasFade.alpha = timer / duration;
            yield return null;
            timer += Time.deltaTime;
        }
        canvasFade.alpha = 1.0f;

        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;

        }
        ChangeLevel();
    }
    void ChangeLevel()
    {
    PlayerPrefs.SetInt("cars", menu.n);
    Application.LoadLevel(2);
    }
}
