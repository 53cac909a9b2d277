using UnityEngine;

/// <summary>
/// Title screen. Any click on the title hotspot starts the Prototype scene.
/// </summary>
public class TitleGameController : MonoBehaviour {

	// GameObjects
	public InteractionHandler titleScreen; //hotspot for clicking on the title screen

	// Use this for initialization
	private void Start() {
		
	}

	private void Awake() {
		// Subscribed in Awake so the hotspot is wired before the first frame.
		titleScreen.OnClick += titleClicked;
	}

	// Update is called once per frame
	private void Update() {
		
	}

	private void titleClicked(GameObject g) {
		if(g == titleScreen.gameObject)
		{
			Application.LoadLevel("Prototype");
		}
	}
}
