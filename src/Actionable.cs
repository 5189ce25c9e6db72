/*
 * Turns single-pointer taps on the board into static callbacks. A press released within 0.25 s
 * without dragging fires actionCall, a longer press without dragging fires selectCall, and drags
 * fire nothing. Both callbacks map the release screen point to a board Coordinate.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class Actionable : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	public static Action<Coordinate> actionCall;
	public static Action<Coordinate> selectCall;
	
	private static readonly float allowedClickDuration = 0.25f;
	private float lastPointerDownTime;

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (!OnlyAllowinputFromOneTouch(eventData))
		{
			return;
		}
		lastPointerDownTime = Time.time;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (!OnlyAllowinputFromOneTouch(eventData))
		{
			return;
		}
		
		if (Time.time - lastPointerDownTime < allowedClickDuration && !eventData.dragging)
		{
			actionCall?.Invoke(
				UnityBoardController.CalculateCoordinateFromScreenPoint(
					new Vector2(eventData.position.x, eventData.position.y)));
		}
		else
		{
			if (!eventData.dragging)
			{
				selectCall?.Invoke(
					UnityBoardController.CalculateCoordinateFromScreenPoint(
						new Vector2(eventData.position.x, eventData.position.y)));
			}
		}
	}

	public static bool OnlyAllowinputFromOneTouch(PointerEventData eventData)
	{
		// Unity gives mouse pointers negative ids and touches ids from 0, so this admits the mouse
		// and the first touch only.
		return eventData.pointerId < 1;
	}
}
