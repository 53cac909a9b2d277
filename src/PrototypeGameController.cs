/*
 * Runs a puzzle in which actions in the past view change what the present view shows. Awake wires
 * each handler to an InteractionHandler event, and each handler first checks the GameObject it
 * receives. The key found behind the past plant can be dropped into the past chest, painting or
 * cardboard box, and a flag records where it went. Clicking the matching present object then shows
 * keyPresent, which opens the present drawers and reveals the flyer. Fixing the leak with the
 * hammer puts the present sprites back to normal, and Toggleable states are read by comparing each
 * object's current sprite.
 */
using UnityEngine;

public class PrototypeGameController : GameController 
{
	// GameObjects
	public InteractionHandler clock;
	public InteractionHandler boxPast;
	public GameObject hammerPast;
	public InteractionHandler leakPast;
	public GameObject leakParticles;
	public GameObject keyPast;
	public InteractionHandler plantPast;
	public InteractionHandler chestPast;
	public InteractionHandler paintingPast;
	public InteractionHandler drawersPast;
	public InteractionHandler coatRackPast;
	public InteractionHandler leftLampPast;
	public InteractionHandler rightLampPast;
	public InteractionHandler windowPast;
	public InteractionHandler rugPast;
	
	//present
	public GameObject presentPortrait;

	public GameObject presentBackground;
	public GameObject presentBox;
	public GameObject presentPlant;
	public GameObject presentChest;
	public GameObject presentLightLeft;
	public GameObject presentLightRight;
	public GameObject presentPainting;
	public GameObject presentDrawers;
	public GameObject presentCoatRack;
	public GameObject keyPresent;
	public GameObject presentFlyer;
	public GameObject presentRug;
	public GameObject presentWindow;


	private Vector3 keyPresentDefaultPosition;
	/// <summary>
	/// Set when the past key is dropped into the chest, painting or box. plantClicked refuses while
	/// any of them is set, and the present chest, painting and box handlers read them to decide
	/// whether keyPresent appears. Only the chest flag is ever cleared, and only by taking the key
	/// back out.
	/// </summary>
	private bool pastKeyInChest = false;
	private bool pastKeyInPainting = false;
	private bool presentDrawersUnlocked = false;
	private bool pastKeyInCardboardBox = false;
	
	//SFX
	public AudioClip cardboardBoxOpenSound;
	public AudioClip chestOpenSound;
	public AudioClip chestCloseSound;
	public AudioClip drawerOpenSound;
	public AudioClip hammersAndNailsSound;
	public AudioClip lightSwitchSound;
	public AudioClip movePlantSound;
	public AudioClip newspaperSound;
	public AudioClip paintingMoveSound;

	// Use this for initialization
	private void Start() 
	{
		// Unity calls this Start instead of the base one, so the base call is what keeps the
		// present-only view setup.
		base.Start();
	}

	private void Awake()
	{
		// Needed so HUDClock still reaches GameController.timeTravel, because this Awake hides the
		// base one.
		base.Awake();
		clock.OnClick += clockClicked;
		
		boxPast.OnClick += boxClicked;
		// The box answers a click by offering the hammer and answers OnDragStay by taking the key.
		boxPast.OnDragStay += boxPastDragReleased;
		
		leakPast.OnClick += leakClicked;
		leakPast.OnDragStay += leakDragRelease;

		plantPast.OnClick += plantClicked;

		chestPast.OnDragStay += chestPastDragRelease;
		chestPast.OnClick += chestPastClicked;

		// Present objects are plain GameObjects, so each must carry an InteractionHandler;
		// otherwise GetComponent returns null and this subscription throws.
		presentChest.GetComponent<InteractionHandler>().OnClick += chestPresentClicked;

		paintingPast.OnDragStay += paintingPastDragRelease;
		paintingPast.OnClick += paintingPastClicked;

		leftLampPast.OnClick += pastLightClicked;
		rightLampPast.OnClick += pastLightClicked;

		windowPast.OnClick += pastWindowClicked;

		rugPast.OnClick += pastRugClicked;

		presentPainting.GetComponent<InteractionHandler>().OnClick += paintingPresentClicked;

		presentDrawers.GetComponent<InteractionHandler>().OnDragStay += drawersPresentDragRelease;
		presentDrawers.GetComponent<InteractionHandler>().OnClick += drawersPresentClicked;
		drawersPast.GetComponent<InteractionHandler>().OnClick += drawersPastClicked;

		presentPortrait.GetComponent<InteractionHandler>().OnClick += portraitClicked;

		presentPlant.GetComponent<InteractionHandler>().OnClick += presentPlantClicked;

		coatRackPast.GetComponent<InteractionHandler>().OnClick += coatRackPastClicked;
		presentCoatRack.GetComponent<InteractionHandler>().OnClick += presentCoatRackClicked;

		presentLightLeft.GetComponent<InteractionHandler>().OnClick += presentLightClicked;
		presentLightRight.GetComponent<InteractionHandler>().OnClick += presentLightClicked;

		presentRug.GetComponent<InteractionHandler>().OnClick += presentRugClicked;

		presentWindow.GetComponent<InteractionHandler>().OnClick += presentWindowClicked;

		presentBox.GetComponent<InteractionHandler>().OnClick += presentBoxClicked;

		presentFlyer.GetComponent<InteractionHandler>().OnClick += presentFlyerClicked;
	}

	// Update is called once per frame
	private void Update() 
	{
		base.Update();
	}

	/// <summary>
	/// drawersPresentDragRelease activates the flyer when keyPresent opens the present drawers.
	/// </summary>
	private void presentFlyerClicked(GameObject g)
	{
		if(g == presentFlyer.gameObject)
		{
			displayHUDOutput("I recognize this woman...");
		}
	}
	
	/// <summary>
	/// Accepts the key only in the frame the left button is released, and only while the box shows
	/// its toggled sprite. It then hides the past key, puts the box back on its normal sprite and
	/// records the key there for presentBoxClicked.
	/// </summary>
	private void boxPastDragReleased(GameObject g)
	{
		if(g == keyPast.gameObject && Input.GetMouseButtonUp(0) && boxPast.GetComponent<Toggleable>().isToggled())
		{
			keyPast.gameObject.SetActive(false);
			boxPast.GetComponent<Toggleable>().setNormal();
			pastKeyInCardboardBox = true;
		}
	}

	/// <summary>
	/// The coat rack test and the key test are separate ifs, so one click can set two messages.
	/// With a destroyed coat rack and a key in the box, the key message replaces the tools message
	/// at once.
	/// </summary>
	private void presentBoxClicked(GameObject g)
	{
		if(g == presentBox.gameObject)
		{
			if(presentCoatRack.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("There's all sorts of tools inside this old box.");
			}

			if(presentBox.GetComponent<Toggleable>().isNormal() && !pastKeyInCardboardBox)
			{
				displayHUDOutput("It's full of odds and ends,\nbut nothing useful to me.");
			}

			else if(pastKeyInCardboardBox)
			{
				displayHUDOutput("There's a key in this old box.");
				// keyPresent is only activated here, not moved, so it appears wherever it was last
				// placed.
				keyPresent.gameObject.SetActive(true);
			}
		}
	}

	private void presentLightClicked(GameObject g)
	{
		if(g == presentLightLeft.gameObject || g == presentLightRight.gameObject)
		{
			// A destroyed coat rack sprite silences the lamps, and the window, rug and box
			// handlers use the same sprite to choose their wording. leakDragRelease clears that
			// state by putting the coat rack on its normal sprite.
			if(!presentCoatRack.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("Beautiful classic scounce.\nMust be original to the house.");
			}
		}
	}

	private void pastLightClicked(GameObject g)
	{
		if(g == leftLampPast.gameObject || g == rightLampPast.gameObject)
		{
			displayHUDOutput("These new lights add a nice ambience \nto the room.");
		}
	}

	private void presentWindowClicked(GameObject g)
	{
		Debug.Log("Window clicked");
		if(g == presentWindow.gameObject)
		{
			if(!presentCoatRack.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("That's a nice view.");
			}

			else
			{
				displayHUDOutput("The glass is shattered.");
			}
		}
	}

	private void pastWindowClicked(GameObject g)
	{
		if(g == windowPast.gameObject)
		{
			displayHUDOutput("What a beautiful view.");
		}
	}

	private void presentRugClicked(GameObject g)
	{
		if(g == presentRug.gameObject)
		{
			if(!presentCoatRack.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("What great detail in this antique rug!");
			}
			else
			{
				displayHUDOutput("How sad, this old rug has molded.");
			}
		}
	}

	private void pastRugClicked(GameObject g)
	{
		if(g == rugPast.gameObject)
		{
			displayHUDOutput("Grandmother's rug.\nBeautiful craftsmanship!");
		}
	}

	private void presentCoatRackClicked(GameObject g)
	{
		if(g == presentCoatRack.gameObject)
		{
			if(presentCoatRack.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("The wood looks rotten.");
			}
			else
			{
				displayHUDOutput("It looks well-loved");
			}
		}
	}

	private void coatRackPastClicked(GameObject g)
	{
		if(g == coatRackPast.gameObject)
		{
			displayHUDOutput("A nice new coatrack. Nothing special.");
		}
	}

	private void clockClicked(GameObject g)
	{
		if(g == clock.gameObject)
		{
			// Hides the room clock and shows HUDClock, whose clicks reach timeTravel; switching
			// views still also needs isTimeTravelEnabled.
			g.SetActive(false);
			HUDClock.gameObject.SetActive(true);
		}
	}

	private void boxClicked(GameObject g)
	{
		if(g == boxPast.gameObject)
		{
			// The hammer is offered while it is inactive and the leak is active. leakDragRelease
			// deactivates both, so after the repair the box only plays its sound.
			if(!hammerPast.active && leakPast.active)
			{
				displayHUDOutput("There's a hammer in here!\nI can use this to repair the leak.");
				hammerPast.SetActive(true);
			}
			audio.PlayOneShot (cardboardBoxOpenSound, 1f);
		}
	}

	private void leakClicked(GameObject g)
	{
		if(g == leakPast.gameObject && leakPast.gameObject.active)
		{
			displayHUDOutput("The ceiling is leaking. \nI should find a way to repair it!");
		}
	}

	private void leakDragRelease(GameObject g)
	{
		// A hammer released over the leak hides the leak, its particles and the hammer, then puts
		// each listed present object on its normal sprite. The box, chest and both lights also get
		// isSimpleToggle, so from then on Toggleable flips them between normal and toggled on each
		// click.
		if(g == hammerPast.gameObject && Input.GetMouseButtonUp(0))
		{
			leakPast.gameObject.SetActive(false);
			leakParticles.gameObject.SetActive(false);
			hammerPast.gameObject.SetActive(false);

			presentBackground.GetComponent<SpriteRenderer>().sprite = presentBackground.GetComponent<Toggleable>().normal;
			presentBox.GetComponent<SpriteRenderer>().sprite = presentBox.GetComponent<Toggleable>().normal;
			presentBox.GetComponent<Toggleable>().isSimpleToggle = true;
			presentPlant.GetComponent<SpriteRenderer>().sprite = presentPlant.GetComponent<Toggleable>().normal;
			presentChest.GetComponent<SpriteRenderer>().sprite = presentChest.GetComponent<Toggleable>().normal;
			presentChest.GetComponent<Toggleable>().isSimpleToggle = true;
			presentLightLeft.GetComponent<SpriteRenderer>().sprite = presentLightLeft.GetComponent<Toggleable>().normal;
			presentLightLeft.GetComponent<Toggleable>().isSimpleToggle = true;
			presentLightRight.GetComponent<SpriteRenderer>().sprite = presentLightRight.GetComponent<Toggleable>().normal;
			presentLightRight.GetComponent<Toggleable>().isSimpleToggle = true;
			presentPainting.GetComponent<SpriteRenderer>().sprite = presentPainting.GetComponent<Toggleable>().normal;
			presentDrawers.GetComponent<SpriteRenderer>().sprite = presentDrawers.GetComponent<Toggleable>().normal;
			presentCoatRack.GetComponent<SpriteRenderer>().sprite = presentCoatRack.GetComponent<Toggleable>().normal;
			audio.PlayOneShot (hammersAndNailsSound, 1f);
			displayHUDOutput("I fixed the leak!");
		}
	}

	private void plantClicked(GameObject g)
	{
		// The plant can be moved only while the key isn't hidden in the chest, painting or box. The
		// plant moves to the same x in both views so they stay consistent.
		if(g == plantPast.gameObject && !pastKeyInChest && !pastKeyInPainting && !pastKeyInCardboardBox)
		{
			// Both plants get a fixed x of -4.44 while y and z are kept, so repeated clicks leave
			// them in place. Each allowed click also activates keyPast.
			plantPast.transform.localPosition = new Vector3(-4.44f, plantPast.transform.localPosition.y, plantPast.transform.localPosition.z);
			presentPlant.transform.localPosition = new Vector3(-4.44f, presentPlant.transform.localPosition.y, presentPlant.transform.localPosition.z);
			keyPast.SetActive(true);
			audio.PlayOneShot (movePlantSound, 1f);
			displayHUDOutput("There's a key behind this plant! \nWhere should I put it?");
		}
	}

	private void presentPlantClicked(GameObject g)
	{
		if(g == presentPlant)
		{
			if(presentPlant.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("This old vase is totally shattered.");			
			}
			else
			{
				displayHUDOutput("It looks like there was a key \nkept here once.");	
			}
		}
	}

	// chest and key management
	private void chestPastDragRelease(GameObject g)
	{
		// Same rule as the cardboard box: the key drops in only on left-button release while the
		// chest shows its toggled sprite.
		if(g == keyPast.gameObject && Input.GetMouseButtonUp(0) && chestPast.GetComponent<Toggleable>().isToggled())
		{
			keyPast.gameObject.SetActive(false);
			chestPast.GetComponent<Toggleable>().setNormal();
			pastKeyInChest= true;
			audio.PlayOneShot (chestOpenSound, 1f);
		}
	}

	private void chestPastClicked(GameObject g)
	{
		if(g == chestPast.gameObject && !pastKeyInChest)
		{
			if(chestPast.GetComponent<Toggleable>().isToggled())
			{
				audio.PlayOneShot (chestOpenSound, 1f);
				displayHUDOutput("A toy chest. Nothing important inside.");
			}
			else
			{
				audio.PlayOneShot (chestCloseSound, 1f);
			}
		}
		// This is not an else branch, but only one of the two blocks can run, because the first
		// needs pastKeyInChest false and leaves it unchanged. Taking the key out puts it at a
		// fixed local spot, clears the flag and hides keyPresent, so the present no longer holds
		// it.
		if(g == chestPast.gameObject && pastKeyInChest)
		{
			keyPast.gameObject.SetActive(true);
			keyPast.transform.localPosition = new Vector3(1.298318f, -3.565872f, keyPast.transform.localPosition.z);
			pastKeyInChest = false;
			keyPresent.gameObject.SetActive(false);
			audio.PlayOneShot (chestOpenSound, 1f);
			displayHUDOutput("A toy chest. The key was inside.");
		}
	}

	private void chestPresentClicked(GameObject g)
	{
		if(g == presentChest.gameObject)
		{
			// Example cases: a key in the chest with a toggled sprite shows keyPresent at the same
			// local coordinates used for the past key. No key with a normal sprite gives nothing,
			// and no key with a toggled sprite gives the toy chest message. A key in the chest
			// with a normal sprite also gives nothing.
			if(pastKeyInChest && presentChest.GetComponent<Toggleable>().isToggled())
			{
				keyPresent.gameObject.SetActive(true);
				keyPresent.transform.localPosition = new Vector3(1.298318f, -3.565872f, keyPresent.transform.localPosition.z);
				audio.PlayOneShot (chestOpenSound, 1f);
				displayHUDOutput("There's a key inside this \nold chest.");
			}
			else if(!pastKeyInChest && presentChest.GetComponent<Toggleable>().isNormal())
			{
			}
			else if(!pastKeyInChest && presentChest.GetComponent<Toggleable>().isToggled())
			{
				displayHUDOutput("Looks like an old toy chest.");
			}
		}
	}

	// painting management and interactionhandling.

	private void paintingPastClicked(GameObject g)
	{
		if(g == paintingPast.gameObject && !pastKeyInPainting)
		{
			displayHUDOutput("Grandfather hung this to hide the \nhole in the wall.");
		}
	}

	private void paintingPastDragRelease(GameObject g)
	{
		// Unlike the chest and box, the painting takes the key with no sprite check. Nothing here
		// clears pastKeyInPainting, so the past key stays hidden from then on.
		if(g == keyPast.gameObject && Input.GetMouseButtonUp(0))
		{
			keyPast.gameObject.SetActive(false);
			pastKeyInPainting = true;
			audio.PlayOneShot (paintingMoveSound, 1f);
		}
	}

	private void paintingPresentClicked(GameObject g)
	{
		if(g == presentPainting.gameObject)
		{
			// The key test comes first, so a key behind the painting is shown even when the
			// painting has its destroyed sprite. By the last branch, its !pastKeyInPainting test
			// is always true.
			if(pastKeyInPainting)
			{
				keyPresent.gameObject.SetActive(true);
				keyPresent.transform.localPosition = new Vector3(5.598622f, -0.1651177f, keyPresent.transform.localPosition.z);
				audio.PlayOneShot (paintingMoveSound, 1f);
				displayHUDOutput("There's a key in the wall behind \nthis painting!");
			}
			else if(presentPainting.GetComponent<Toggleable>().isDestroyed())
			{
				displayHUDOutput("There's a hole in the wall.");
			}
			else if(presentPainting.GetComponent<Toggleable>().isNormal() && !pastKeyInPainting)
			{
				displayHUDOutput("There's a hole in the wall \nbehind this painting!");
			}
		}
	}

	private void drawersPastClicked(GameObject g)
	{
		if(g == drawersPast.gameObject)
		{
			displayHUDOutput("It's unlocked, but there's nothing inside.");
		}
	}

	private void drawersPresentDragRelease(GameObject g)
	{
		if(g == keyPresent.gameObject && Input.GetMouseButtonUp(0))
		{
			// Using keyPresent on the drawers consumes it, shows the flyer and sets
			// presentDrawersUnlocked, after which drawersPresentClicked shows no message.
			keyPresent.gameObject.SetActive(false);
			presentFlyer.SetActive(true);
			presentDrawersUnlocked = true;
			audio.PlayOneShot (drawerOpenSound, 1f);
		}
	}

	private void drawersPresentClicked(GameObject g)
	{
		if(g == presentDrawers && !presentDrawersUnlocked)
		{
			if(presentDrawers.GetComponent<Toggleable>().isNormal())
			{
				displayHUDOutput("It's locked. I wonder if I can find a key.");
			}
			else
			{
				displayHUDOutput("It's locked, the wood appears to have rotted.");
			}
		}
	}

	private void portraitClicked(GameObject g)
	{
		if(g == presentPortrait)
		{
			// Loads the scene named Prototype, the same scene the title screen loads.
			Application.LoadLevel("Prototype");
		}
	}

}
