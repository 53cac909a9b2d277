using UnityEngine;

/// <summary>
/// The sprite that is currently shown is the object's state. Each is* check compares it against the
/// stored normal, toggled and destroyed sprites.
/// </summary>
public class Toggleable : MonoBehaviour
{
	public Sprite normal; 
	public Sprite toggled; 
	public Sprite destroyed; 
	/// <summary>
	/// When false, clicks don't change the sprite, and only code can set the state.
	/// </summary>
	public bool isSimpleToggle; //toggles on off with two sprites. For items that only have two states.

	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}

	private void OnMouseUpAsButton()
	{
		if(isSimpleToggle)
		{
			// Any sprite other than normal, including destroyed, flips back to normal.
			if(isNormal())
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = toggled;
			}
			else
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = normal;
			}
		}
	}

	public void setNormal()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = normal;
	}

	public void setToggled()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = toggled;
	}

	public void setDestroyed()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = destroyed;
	}

	// methods for checking state.
	public bool isNormal()
	{
		// If two state fields hold the same sprite, more than one check returns true.
		if(gameObject.GetComponent<SpriteRenderer>().sprite == normal)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public bool isToggled()
	{
		if(gameObject.GetComponent<SpriteRenderer>().sprite == toggled)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public bool isDestroyed()
	{
		if(gameObject.GetComponent<SpriteRenderer>().sprite == destroyed)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
