using UnityEngine;

/// <summary>
/// Passes clicks and drops on this object on to the controllers, with the object they concern.
/// </summary>
public class InteractionHandler : MonoBehaviour
{
	public delegate void InteractionEvent(GameObject g);

	public event InteractionEvent OnClick;
	/// <summary>
	/// Raised while another object is held over this one, with that object.
	/// </summary>
	public event InteractionEvent OnDragStay;

	private void OnMouseUpAsButton()
	{
		if(OnClick != null)
		{
			OnClick(gameObject);
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if(OnDragStay != null)
		{
			OnDragStay(other.gameObject);
		}
	}
}
