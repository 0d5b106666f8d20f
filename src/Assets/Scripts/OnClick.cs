using UnityEngine;
using UnityEngine.UI;

public class OnClick : MonoBehaviour
{
    bool mouseOver;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // OnMouseOver and OnMouseExit need a collider on this object. A click counts only while
        // the pointer is over it.
        if (Input.GetMouseButtonDown(0) && mouseOver)
        {
            // Inform the SelectedTypes script which type was clicked
            PokeType pType = (PokeType)this.GetComponentInParent<ButtonData>().TypeIndex;
            // GameObject.Find returns null when no active object has that name, and the chained
            // call then throws.
            GameObject.Find("TypeChart").GetComponent<SelectedTypes>().AddType(pType);

            // Clear out searchbar after done search
            GameObject obj = GameObject.Find("InputField");
            if (obj.GetComponent<InputField>().text != "")
            {
                obj.GetComponent<InputField>().text = "";

                // Find returns only active objects, so an already hidden scroll view is skipped by
                // the null check.
                GameObject ScrollGo = GameObject.Find("Scroll View");
                if(ScrollGo)
                    ScrollGo.SetActive(false);
            }
        }
    }

    private void OnMouseOver()
    { 
        mouseOver = true;
    }

    private void OnMouseExit()
    {
        mouseOver = false;
    }
}
