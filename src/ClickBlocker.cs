/*
 * Catches pointer clicks on its object, logs them and runs the one callback last given to
 * SetAction; with none set, a click only logs.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickBlocker : MonoBehaviour, IPointerClickHandler
{
    private Action callOnClick;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnPointerClick(PointerEventData pointerEventData)
    {
        Debug.Log(name + " Game Object Clicked!");

        callOnClick?.Invoke();
    }

    public void SetAction(Action call)
    {
        callOnClick = call;
    }
}
