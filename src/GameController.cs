/*
 * Switches between a past view and a present view, each with its own camera, when HUDClock raises
 * OnClick and isTimeTravelEnabled is set, and shows HUD messages that clear after four seconds.
 * Start leaves only the present view active, and Awake subscribes timeTravel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
	// viewport variables
	public GameObject pastCamera;
	public GameObject presentCamera;
	public GameObject viewPast;
	public GameObject viewPresent;

	// HUD Variables
	public TextMesh HUDOutput;
	public InteractionHandler HUDClock;
	public bool isTimeTravelEnabled;
	public AudioClip timeTravelSound;

	// Use this for initialization
	protected virtual void Start()
	{
		viewPast.SetActive(false);
		viewPresent.SetActive(true);
	}

	protected virtual void Awake()
	{
		HUDClock.OnClick += timeTravel;
	}

	// Update is called once per frame
	protected virtual void Update()
	{
	}

	private void timeTravel(GameObject g)
	{
		if(isTimeTravelEnabled)
		{
			toggleTimeTravel();
			audio.PlayOneShot(timeTravelSound, 1f);
		}
	}

	public void displayHUDOutput(string message)
	{
		HUDOutput.text = message;
		// Stopping by name first gives each new message a full four seconds, so an older wait
		// cannot clear it early.
		StopCoroutine("clearHUDOutput");
		StartCoroutine("clearHUDOutput");
	}

	private IEnumerator clearHUDOutput()
	{
		yield return new WaitForSeconds(4);
		HUDOutput.text = string.Empty;
	}

	// handles toggling camera / view layering
	private void toggleTimeTravel()
	{
		if(viewPast.activeSelf)
		{
			viewPast.SetActive(false);
			pastCamera.tag = "Untagged";
			pastCamera.SetActive(false);
		}
		else
		{
			viewPast.SetActive(true);
			pastCamera.tag = "MainCamera";
			pastCamera.SetActive(true);
		}
		
		// Each view flips on its own, so the two stay opposite only because Start makes them
		// opposite. The MainCamera tag moves to the active camera, which is the one Camera.main
		// finds.
		if(viewPresent.activeSelf)
		{
			viewPresent.SetActive(false);
			presentCamera.tag = "Untagged";
			presentCamera.SetActive(false);
		}
		else
		{
			viewPresent.SetActive(true);
			presentCamera.tag = "MainCamera";
			presentCamera.SetActive(true);
		}
	}
}
