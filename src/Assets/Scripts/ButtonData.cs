using UnityEngine;

/// <summary>
/// Shows a type's name, background colour and damage multiplier. Update eases the background toward
/// goalColor over ColorLerpTime seconds.
/// </summary>
public class ButtonData : MonoBehaviour
{
    public GameObject Background;
    public TextMesh Name;
    public TextMesh DamageText;
    public float DamageMultiplier = 1.0f;
    public int TypeIndex;

    public GameObject CritBackground;

    Color startColor = Color.gray;
    Color goalColor = Color.gray;
    float t;
    System.Collections.IEnumerator scaleTextRoutine;
    public float ColorLerpTime = 0.15f;
    public AnimationCurve ScaleCurve
        = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);

    public AnimationCurve BGCurve
        = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);

    // the button is capable of showing a multiplier (x2) if it's relevent, and showing the crit backgound
    public void SetData(string name, Color color, int index, float damage = 1f)
    {
        TypeIndex = index;
        Name.text = name;
        DamageMultiplier = damage;
        if (DamageMultiplier > 1.0f)
        {
            // SetData shows the multiplier only when it is above 1, for example "2x". SetDamage
            // uses other thresholds.
            DamageText.text = DamageMultiplier.ToString() + "x";
        }
        else
        {
            DamageText.text = "";
        }
        Background.GetComponent<Renderer>().material.color = color;
        goalColor = color;
    }

    // Calls when needed and lerps the colors the goal colors
    private void Update()
    {
        // Runs only during the ColorLerpTime seconds after t is reset. Color.Lerp clamps, so a
        // last step past 1 lands exactly on goalColor.
        if (t < ColorLerpTime)
        {
            t += Time.deltaTime;
            Background.GetComponent<Renderer>().material.color = Color.Lerp(startColor, goalColor, t / ColorLerpTime);
        }
    }

    // changes the color of the background
    // Colors don't get reset until another SetColor is called
    public void SetColor(Color c, bool scaleBackground = false)
    {
        if (scaleBackground)
        {
            StartCoroutine(ScaleBackgroundRoutine());
        }

        // The fade starts from the colour currently shown, so a call made mid-fade continues from
        // there instead of jumping.
        startColor = Background.GetComponent<Renderer>().material.color;
        goalColor = c;
        t = 0;
    }

    // same as abve but includes text color as well
    public void SetColor(Color c, Color textColor, bool scaleBackground = false)
    {
        if (scaleBackground)
        {
            StartCoroutine(ScaleBackgroundRoutine());
        }

        startColor = Background.GetComponent<Renderer>().material.color;
        goalColor = c;
        t = 0;
        Name.color = textColor;
    }

    // changes the damage value of the button, shows the multiplier if it's quad or no damage
    // also somewhat scales the background when called
    public void SetDamage(float damage)
    {
        DamageMultiplier = damage;
        // Text appears only for quad damage (above 2) or immunity (below 0.1). "F0" rounds, so 4
        // shows "4x", 0 shows "0x", and 0.25 shows no text.
        if (DamageMultiplier > 2.0f || DamageMultiplier < 0.1f)
        {
            DamageText.text = DamageMultiplier.ToString("F0") + "x";
            // Scale is zeroed so the pop-in starts from nothing.
            DamageText.transform.localScale = Vector3.zero;
            StartCoroutine(ScaleDamageRoutine(Vector3.one * 0.037f));
        }
        else
        {
            DamageText.text = "";
        }
        
        // Toggle crit bg active if damage taken is a quad so the button gets pretty.
        if(DamageMultiplier > 2.0f)
        {
            CritBackground.GetComponent<Renderer>().material.color = Color.white;
            CritBackground.SetActive(true);
        }
        else if (DamageMultiplier < 1.0f)
        {
            // Resisted and immune types fade to a dark grey. SelectedTypes calls this after
            // UpdateColors, so the grey replaces the selection colour.
            SetColor(Color.gray / 3f);
            CritBackground.SetActive(false);
        }
        else
        {
            CritBackground.SetActive(false);
        }
    }

    // starts damage for text over time, explains itself
    System.Collections.IEnumerator ScaleDamageRoutine(Vector3 endScale)
    {
        // A random delay of up to 0.1 s staggers buttons that are updated in the same frame.
        yield return new WaitForSeconds(Random.Range(0.0f, 0.1f));
        float t = 0;
        float scaleTime = 0.75f;
        while (t < scaleTime)
        {
            t += Time.deltaTime;
            DamageText.transform.localScale = ScaleCurve.Evaluate(t / scaleTime) * endScale;
            yield return null;
        }
    }

    // starts background scaling for over time, explains itself
    System.Collections.IEnumerator ScaleBackgroundRoutine()
    {
        yield return new WaitForSeconds(Random.Range(0.0f, 0.1f));
        Vector3 startScale = new Vector3(1.3f, 1, 1);
        float t = 0;
        float scaleTime = 0.25f;
        while (t < scaleTime)
        {
            t += Time.deltaTime;

            // Shrinks from 1.35 times (1.3, 1, 1) back to (1.3, 1, 1), so the background always
            // ends at that scale, whatever it was before.
            Background.transform.localScale = Vector3.Lerp(startScale * 1.35f, startScale, BGCurve.Evaluate(t / scaleTime));
            yield return null;
        }
    }
}
