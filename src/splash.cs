/*
 * Plays a timed splash sequence on real time since startup, then loads scene 1. Start pauses or
 * unpauses all audio from the Sound preference. The count coroutine then waits until the 4 s mark,
 * ramps the canvas group alpha up, swaps in gamesplash and ramps alpha back down. It waits until
 * the 8 s mark and ramps alpha up once more before loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Splash : MonoBehaviour {
    public Sprite gamesplash;
	public Image image;
	public CanvasGroup canvasFade;

	public float duration = 0.5F;

    private void Start()
    {
        // A Sound value of 0, including when the key was never set, leaves audio playing.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
        StartCoroutine(count());
    }


	IEnumerator count(){
        float waitTime = Time.realtimeSinceStartup + 2;
        float waitTimeDown = Time.realtimeSinceStartup + 4;
        float waitTimeCompany = Time.realtimeSinceStartup + 8;
        while (Time.realtimeSinceStartup < waitTime)
        {
            yield return 0;
        }
        while (Time.realtimeSinceStartup < waitTimeDown)
        {
            yield return 0;
        }
        {
            float timer = 0;

            // Alpha is set before time is added, so the ramp ends just short of its target; the
            // assignment after each ramp sets the exact end value.
            while (timer < duration)
            {
                canvasFade.alpha = timer / duration;

                yield return null;

                timer += Time.deltaTime;
            }
        }

        canvasFade.alpha = 1;
        image.overrideSprite = gamesplash;
        {
            float timer = 0;

            while (timer < duration)
            {
                canvasFade.alpha = 1 - timer / duration;

                yield return null;

                timer += Time.deltaTime;
            }
        }
        canvasFade.alpha = 0;
        while (Time.realtimeSinceStartup < waitTimeCompany)
        {
            yield return 0;
        }
        {
            float timer = 0;

            while (timer < duration)
            {
                canvasFade.alpha = timer / duration;

                yield return null;

                timer += Time.deltaTime;
            }
        }
        Application.LoadLevel(1);
	
	}


	
}
