/*
 * Fades a Text on the same object from fully transparent to fully opaque. Awake zeroes its alpha,
 * then Start launches a coroutine that waits Delay seconds and eases the alpha over FadeTime along
 * Curve. StartFade can be called again to replay the fade from zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour
{
    Text mRenderer;
    public float FadeTime = 1f;
    public AnimationCurve Curve
        = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);

    public float Delay = 1f;

    private void Awake()
    {
        mRenderer = GetComponent<Text>();
        Color newColor = mRenderer.color;
        newColor.a = 0.0f;
        mRenderer.color = newColor;
    }

    private void Start()
    {
        StartFade();
    }

    public void StartFade()
    {
        StartCoroutine(FadeRoutine());
    }

    private System.Collections.IEnumerator FadeRoutine()
    {
        yield return new WaitForSeconds(Delay);
        float t = 0;
        Color startColor = mRenderer.color;
        Color endColor = mRenderer.color;
        startColor.a = 0.0f;
        endColor.a = 1.0f;

        while (t < FadeTime)
        {
            t += Time.deltaTime;
            // t grows by the frame time on each frame. For example, with FadeTime 1 and 0.5
            // seconds elapsed, the default ease-in-out curve gives alpha 0.5.
            mRenderer.color = Color.Lerp(startColor, endColor, Curve.Evaluate(t / FadeTime));
            yield return null;
        }
    }

}
