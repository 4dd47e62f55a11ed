/*
 * Base for UI objects that take clicks and drags: Unity's EventSystem calls these empty virtual
 * handlers, and subclasses override only the ones they need.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventReceiver : MonoBehaviour , IPointerClickHandler  , IBeginDragHandler , IDragHandler , IEndDragHandler {

	public virtual void OnPointerClick (PointerEventData eventData)
	{
		
	}

	public virtual void OnBeginDrag (PointerEventData eventData)
	{
		
	}

	public virtual void OnDrag (PointerEventData eventData)
	{
		
	}

	public virtual void OnEndDrag (PointerEventData eventData)
	{
		
	}

}
