/*
 * Fills a radial image from amount at 0.2 per second, showing the truncated percent, and
 * deactivates at full; from 0 that takes 5 seconds, and 0.456 reads "45%".
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{
    public Image cir;
    public Text perc;
    public float amount;
    // Use this for initialization
    void Start()
    {
        cir.fillAmount = amount;
    }

    // Update is called once per frame
    void Update()
    {
        cir.fillAmount = cir.fillAmount + Time.deltaTime * 0.2f;
        perc.text = string.Empty + (int)(cir.fillAmount * 100) + "%";
        if (cir.fillAmount >= 1f)
        {
            Destroy();
        }
    }

    void Destroy()
    {
        this.gameObject.SetActive(false);
    }
}
