/*
 * Grows an object from zero to the scale it had at Awake, along ScaleCurve over ScaleTime. Growth
 * starts after 1.25 seconds plus a shared delay that drifts randomly.
 */
using UnityEngine;

public class ScaleOnStart : MonoBehaviour
{
    public float ScaleTime = 0.25f;
    public AnimationCurve ScaleCurve
        = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);

    private Vector3 endScale;

    /// <summary>
    /// This is static, so every instance shares it and each coroutine adds its own random step to
    /// the same value. For example, starting at 0.5, three objects might wait 0.55, 0.48 and 0.52.
    /// </summary>
    static float waitTime = 0.5f;
    private void Awake()
    {
        endScale = transform.localScale;
        transform.localScale = Vector3.zero;
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ScaleRoutine());
    }

    private System.Collections.IEnumerator ScaleRoutine()
    {
        yield return new WaitForSeconds(1.25f);
        waitTime += Random.Range(-0.1f, 0.1f);
        yield return new WaitForSeconds(waitTime);
        float t = 0.0f;

        while (t < ScaleTime)
        {
            t += Time.deltaTime;
            transform.localScale
                = endScale * ScaleCurve.Evaluate(t / ScaleTime);
            yield return null;
        }
    }
}
