using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Makes any UI element with a raycast target invoke a Button-style click event when tapped.
/// </summary>
public class TextAsButton: MonoBehaviour, IPointerClickHandler
{
    public Button.ButtonClickedEvent callOnClick;
 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerClick(PointerEventData pointerEventData)
    {
        Debug.Log(name + " Game Object Clicked!");
        // The null-conditional skips the invoke when no event is assigned.
        callOnClick?.Invoke();
    }
}
