// The start: plays the Unity engine's part for the game's scripts. It builds the Title and Prototype
// scenes in code, as their scene files would hold them (the art is blank placeholder sprites named
// after their objects), loads Title and takes typed commands, one a line, until the input ends.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		registerScenes();
		Application.LoadLevel("Title");
		for(string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			run(line);
		}
	}

	public static void registerScenes()
	{
		Application.levels["Title"] = buildTitle;
		Application.levels["Prototype"] = buildPrototype;
	}

	/// <summary>
	/// Runs one command: click NAME, drag NAME X Y, drop NAME TARGET, wait SECONDS or look.
	/// </summary>
	public static void run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		switch(words.Length == 0 ? "" : words[0] + " " + words.Length)
		{
			case "click 2":
				release(shown(words[1]), "OnMouseUpAsButton", null);
				break;
			case "drag 4" when float.TryParse(words[2], out x) && float.TryParse(words[3], out y):
				Input.mousePosition = new Vector3(x, y, 0);
				shown(words[1])?.SendMessage("OnMouseDrag");
				break;
			case "drop 3":
				Collider2D held = shown(words[1])?.GetComponent<Collider2D>();
				GameObject target = shown(words[2]);
				if(held != null)
				{
					release(target, "OnTriggerStay2D", held);
				}
				break;
			case "wait 2" when float.TryParse(words[1], out x):
				Application.Step(x);
				break;
			case "look 1":
				look();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// Sends the message to the target in a frame in which the mouse button is released.
	/// </summary>
	private static void release(GameObject target, string message, object value)
	{
		Input.buttonReleased = true;
		target?.SendMessage(message, value);
		Input.buttonReleased = false;
	}

	private static GameObject shown(string name)
	{
		GameObject g = GameObject.Find(name);
		if(g == null)
		{
			Console.WriteLine("nothing named " + name + " is shown");
		}
		return g;
	}

	private static void look()
	{
		foreach(GameObject g in Application.scene)
		{
			if(g.activeInHierarchy)
			{
				SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
				TextMesh text = g.GetComponent<TextMesh>();
				Console.WriteLine(g.name + " at " + g.transform.position + (renderer == null ? "" : " shows " + renderer.sprite.name) + (text == null ? "" : " reads \"" + text.text + "\""));
			}
		}
	}

	private static void buildTitle()
	{
		GameObject titleScreen = new GameObject("titleScreen");
		titleScreen.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "titleScreen" };
		GameObject controller = new GameObject("controller");
		controller.AddComponent<TitleGameController>().titleScreen = titleScreen.AddComponent<InteractionHandler>();
		controller.AddComponent<BreakItDown>();
	}

	/// <summary>
	/// Fills each field of the controller as the Inspector would. The past room objects go in viewPast,
	/// the present ones in viewPresent; the present starts ruined.
	/// </summary>
	private static void buildPrototype()
	{
		GameObject controllerObject = new GameObject("controller");
		PrototypeGameController controller = controllerObject.AddComponent<PrototypeGameController>();
		controllerObject.AddComponent<AudioSource>();
		controller.isTimeTravelEnabled = true;
		controller.HUDOutput = new GameObject("HUDOutput").AddComponent<TextMesh>();
		controller.viewPast = new GameObject("viewPast");
		controller.viewPresent = new GameObject("viewPresent");
		controller.pastCamera = camera("pastCamera");
		controller.pastCamera.SetActive(false);
		controller.presentCamera = camera("presentCamera");
		controller.presentCamera.tag = "MainCamera";
		foreach(FieldInfo field in typeof(PrototypeGameController).GetFields())
		{
			if(field.FieldType == typeof(AudioClip))
			{
				field.SetValue(controller, new AudioClip { name = field.Name });
			}
			else if(field.GetValue(controller) == null && (field.FieldType == typeof(GameObject) || field.FieldType == typeof(InteractionHandler)))
			{
				GameObject g = new GameObject(field.Name);
				bool past = field.Name.EndsWith("Past") || field.Name == "leakParticles";
				bool present = field.Name.StartsWith("present") || field.Name == "keyPresent" || field.Name == "clock";
				if(past || present)
				{
					g.transform.parent = (past ? controller.viewPast : controller.viewPresent).transform;
					SpriteRenderer renderer = g.AddComponent<SpriteRenderer>();
					Toggleable toggleable = g.AddComponent<Toggleable>();
					toggleable.normal = new Sprite { name = field.Name + ".normal" };
					toggleable.toggled = new Sprite { name = field.Name + ".toggled" };
					toggleable.destroyed = new Sprite { name = field.Name + ".destroyed" };
					renderer.sprite = present ? toggleable.destroyed : toggleable.normal;
					g.AddComponent<Collider2D>();
				}
				InteractionHandler handler = past || present || field.FieldType == typeof(InteractionHandler) ? g.AddComponent<InteractionHandler>() : null;
				field.SetValue(controller, field.FieldType == typeof(GameObject) ? g : handler);
			}
		}
		controller.HUDClock.gameObject.SetActive(false);
		controller.presentFlyer.SetActive(false);
		controller.boxPast.GetComponent<Toggleable>().isSimpleToggle = true;
		controller.chestPast.GetComponent<Toggleable>().isSimpleToggle = true;
		foreach(GameObject item in new[] { controller.hammerPast, controller.keyPast, controller.keyPresent })
		{
			item.AddComponent<Draggable>().isDraggable = true;
			item.SetActive(false);
		}
	}

	private static GameObject camera(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Camera>();
		g.transform.localPosition = new Vector3(0, 0, -10);
		return g;
	}
}
