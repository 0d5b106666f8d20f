using UnityEngine;
using UnityEngine.UI;

// The bar at the top, the left fill shows the first type and the right fill the second
public class SelectionBarController : MonoBehaviour
{
    public Image LeftFill;
    public Image RightFill;

    public void SetLeftFillPercentage(float percentage)
    {
        LeftFill.fillAmount = percentage;
    }

    public void SetRightFillPercentage(float percentage)
    {
        RightFill.fillAmount = percentage;
    }

    public void SetLeftColor(Color c)
    {
        LeftFill.color = c;
    }

    public void SetRightColor(Color c)
    {
        RightFill.color = c;
    }
}
