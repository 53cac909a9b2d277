using UnityEngine;

/// <summary>
/// Logs the order of the Awake and Start calls only.
/// </summary>
public class BreakItDown : MonoBehaviour
{
	// Use this for initialization
	private void Start()
	{
		Debug.Log("Start");
	}

	private void Awake()
	{
		Debug.Log("AWAKE");
	}

	// Update is called once per frame
	private void Update()
	{
	}
}
