using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Passes a click on this GameObject on to whoever subscribed to OnPointerClicked.
/// </summary>
public class OnPointerClickHandler : MonoBehaviour, IPointerClickHandler
{
    public event Action OnPointerClicked;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnPointerClicked != null)
        {
            OnPointerClicked();
        }
    }
}
