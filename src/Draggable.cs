using UnityEngine;

public class Draggable : MonoBehaviour {

	public bool isDraggable;

	// Use this for initialization
	private void Start() {
	
	}
	
	// Update is called once per frame
	private void Update() {
	
	}

	/// <summary>
	/// Follows the cursor using the camera tagged "MainCamera". That tag is moved between cameras
	/// during time travel.
	/// </summary>
	private void OnMouseDrag()
	{
		if(isDraggable)
		{
			// Converting to Vector2 drops the z value, so the object is placed at z = 0.
			Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);		
	        transform.position = mousePosition;
		}
	}
}
