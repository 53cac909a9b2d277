using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scenes that the start builds, with the commands that it takes. Each test opens on a new
/// Prototype scene.
/// </summary>
public class GameTests
{
	private readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		System.Console.SetOut(output);
		Program.registerScenes();
		Application.LoadLevel("Prototype");
	}

	private static void play(params string[] commands)
	{
		foreach(string command in commands)
		{
			Program.run(command);
		}
	}

	private static GameObject shown(string name)
	{
		return GameObject.Find(name);
	}

	private static Toggleable toggleable(string name)
	{
		return shown(name).GetComponent<Toggleable>();
	}

	private static string said(string command)
	{
		play(command);
		return shown("HUDOutput").GetComponent<TextMesh>().text;
	}

	private static void travelToThePast()
	{
		play("click clock", "click HUDClock");
	}

	private static void fixTheLeak()
	{
		play("click boxPast", "drop hammerPast leakPast");
	}

	[Fact]
	public void clickingTheTitleLoadsThePrototype()
	{
		Application.LoadLevel("Title");
		play("click titleScreen");
		Assert.NotNull(shown("clock"));
		Assert.Null(shown("titleScreen"));
	}

	[Fact]
	public void awakeIsLoggedBeforeStart()
	{
		Application.LoadLevel("Title");
		Assert.Matches("AWAKE\\s+Start", output.ToString());
	}

	[Fact]
	public void theHudClockSwapsThePastAndPresent()
	{
		Assert.NotNull(shown("presentBox"));
		Assert.Null(shown("boxPast"));
		play("click HUDClock");
		Assert.NotNull(shown("presentBox"));
		travelToThePast();
		Assert.Null(shown("clock"));
		Assert.NotNull(shown("boxPast"));
		Assert.Null(shown("presentBox"));
		Assert.Equal("pastCamera", Camera.main.gameObject.name);
		Assert.Contains("plays timeTravelSound", output.ToString());
		play("click HUDClock");
		Assert.NotNull(shown("presentBox"));
		Assert.Equal("presentCamera", Camera.main.gameObject.name);
	}

	[Fact]
	public void timeTravelDoesNothingWhileDisabled()
	{
		shown("controller").GetComponent<PrototypeGameController>().isTimeTravelEnabled = false;
		travelToThePast();
		Assert.NotNull(shown("presentBox"));
		Assert.Equal("presentCamera", Camera.main.gameObject.name);
	}

	[Fact]
	public void aHudMessageClearsFourSecondsAfterTheNewest()
	{
		Assert.Equal("The glass is shattered.", said("click presentWindow"));
		play("wait 3");
		Assert.Equal("The wood looks rotten.", said("click presentCoatRack"));
		Assert.Equal("The wood looks rotten.", said("wait 3"));
		Assert.Equal("", said("wait 1"));
	}

	[Fact]
	public void onlyADraggableItemFollowsTheCursor()
	{
		travelToThePast();
		play("click plantPast", "drag keyPast 3 4");
		Assert.Equal(new Vector3(3, 4, 0), shown("keyPast").transform.position);
		shown("keyPast").GetComponent<Draggable>().isDraggable = false;
		play("drag keyPast 5 6");
		Assert.Equal(new Vector3(3, 4, 0), shown("keyPast").transform.position);
	}

	[Fact]
	public void aSimpleToggleFlipsOnClick()
	{
		travelToThePast();
		play("click chestPast");
		Assert.True(toggleable("chestPast").isToggled());
		play("click chestPast");
		Assert.True(toggleable("chestPast").isNormal());
	}

	[Fact]
	public void destroyedTogglesToNormalAndOtherObjectsIgnoreClicks()
	{
		travelToThePast();
		toggleable("chestPast").setDestroyed();
		play("click chestPast", "click rugPast");
		Assert.True(toggleable("chestPast").isNormal());
		Assert.True(toggleable("rugPast").isNormal());
	}

	[Fact]
	public void theHammerFixesTheLeakAndRestoresThePresent()
	{
		travelToThePast();
		Assert.Equal("The ceiling is leaking. \nI should find a way to repair it!", said("click leakPast"));
		fixTheLeak();
		Assert.Null(shown("leakPast"));
		Assert.Null(shown("leakParticles"));
		Assert.Null(shown("hammerPast"));
		Assert.Equal("I fixed the leak!", shown("HUDOutput").GetComponent<TextMesh>().text);
		play("click HUDClock", "click presentBox");
		Assert.True(toggleable("presentPlant").isNormal());
		Assert.True(toggleable("presentBox").isToggled());
	}

	[Fact]
	public void theHammerComesOnceAndOnlyWhileTheLeakIsThere()
	{
		travelToThePast();
		play("click boxPast", "click boxPast");
		Assert.Single(Regex.Matches(output.ToString(), "There's a hammer in here!"));
		play("drop hammerPast leakPast", "click boxPast");
		Assert.Null(shown("hammerPast"));
	}

	[Fact]
	public void dropHandlersActOnlyOnReleaseAndOnlyForTheirItem()
	{
		travelToThePast();
		play("click boxPast", "click plantPast", "drop keyPast leakPast");
		shown("leakPast").SendMessage("OnTriggerStay2D", shown("hammerPast").GetComponent<Collider2D>());
		Assert.NotNull(shown("leakPast"));
		Assert.NotNull(shown("keyPast"));
	}

	[Fact]
	public void theKeyIsHiddenInThePastChestAndTakenBackOut()
	{
		travelToThePast();
		fixTheLeak();
		play("click plantPast");
		Assert.Equal(-4.44f, shown("plantPast").transform.localPosition.x);
		play("click chestPast", "drop keyPast chestPast");
		Assert.Null(shown("keyPast"));
		play("click HUDClock", "click presentChest");
		Assert.Equal(-4.44f, shown("presentPlant").transform.localPosition.x);
		Assert.NotNull(shown("keyPresent"));
		play("click HUDClock", "click chestPast");
		Assert.NotNull(shown("keyPast"));
		play("click HUDClock");
		Assert.Null(shown("keyPresent"));
	}

	[Fact]
	public void theClosedChestAndBoxRefuseTheKey()
	{
		travelToThePast();
		play("click plantPast", "drop keyPast chestPast", "drop keyPast boxPast");
		Assert.NotNull(shown("keyPast"));
	}

	[Theory]
	[InlineData("drop keyPast paintingPast")]
	[InlineData("click boxPast;drop keyPast boxPast")]
	public void thePlantStaysWhileTheKeyIsHidden(string hiding)
	{
		travelToThePast();
		play("click plantPast");
		play(hiding.Split(';'));
		play("click plantPast");
		Assert.Null(shown("keyPast"));
	}

	[Theory]
	[InlineData("click chestPast;drop keyPast chestPast", "presentChest", 1.298318f, -3.565872f)]
	[InlineData("drop keyPast paintingPast", "presentPainting", 5.598622f, -0.1651177f)]
	[InlineData("drop keyPast boxPast", "presentBox", 0f, 0f)]
	public void theKeyHiddenInThePastIsFoundInThePresent(string hiding, string findingPlace, float x, float y)
	{
		travelToThePast();
		fixTheLeak();
		play("click plantPast");
		play(hiding.Split(';'));
		play("click HUDClock", "click " + findingPlace);
		Assert.Equal(new Vector3(x, y, 0), shown("keyPresent").transform.position);
	}

	[Fact]
	public void thePresentKeyUnlocksTheDrawers()
	{
		travelToThePast();
		play("click plantPast", "drop keyPast paintingPast", "click HUDClock");
		Assert.Equal("It's locked, the wood appears to have rotted.", said("click presentDrawers"));
		play("click presentPainting", "drop keyPresent presentDrawers");
		Assert.Null(shown("keyPresent"));
		Assert.Equal("I recognize this woman...", said("click presentFlyer"));
		Assert.Equal("I recognize this woman...", said("click presentDrawers"));
	}

	[Fact]
	public void descriptionsChangeOnceThePresentIsRestored()
	{
		Assert.Equal("The glass is shattered.", said("click presentWindow"));
		Assert.Equal("How sad, this old rug has molded.", said("click presentRug"));
		Assert.Equal("The wood looks rotten.", said("click presentCoatRack"));
		Assert.Equal("This old vase is totally shattered.", said("click presentPlant"));
		Assert.Equal("There's a hole in the wall.", said("click presentPainting"));
		Assert.Equal("There's all sorts of tools inside this old box.", said("click presentBox"));
		Assert.Equal("There's all sorts of tools inside this old box.", said("click presentLightLeft"));
		travelToThePast();
		Assert.Equal("These new lights add a nice ambience \nto the room.", said("click leftLampPast"));
		Assert.Equal("What a beautiful view.", said("click windowPast"));
		Assert.Equal("Grandmother's rug.\nBeautiful craftsmanship!", said("click rugPast"));
		Assert.Equal("A nice new coatrack. Nothing special.", said("click coatRackPast"));
		Assert.Equal("It's unlocked, but there's nothing inside.", said("click drawersPast"));
		Assert.Equal("Grandfather hung this to hide the \nhole in the wall.", said("click paintingPast"));
		fixTheLeak();
		play("click HUDClock");
		Assert.Equal("Beautiful classic scounce.\nMust be original to the house.", said("click presentLightRight"));
		Assert.Equal("That's a nice view.", said("click presentWindow"));
		Assert.Equal("What great detail in this antique rug!", said("click presentRug"));
		Assert.Equal("It looks well-loved", said("click presentCoatRack"));
		Assert.Equal("It looks like there was a key \nkept here once.", said("click presentPlant"));
		Assert.Equal("There's a hole in the wall \nbehind this painting!", said("click presentPainting"));
		Assert.Equal("It's locked. I wonder if I can find a key.", said("click presentDrawers"));
		play("click presentBox");
		Assert.Equal("It's full of odds and ends,\nbut nothing useful to me.", said("click presentBox"));
	}

	[Fact]
	public void thePortraitRestartsTheRoom()
	{
		travelToThePast();
		fixTheLeak();
		play("click plantPast", "drop keyPast paintingPast", "click HUDClock", "click presentPortrait");
		Assert.NotNull(shown("clock"));
		Assert.Null(shown("HUDClock"));
		Assert.Equal("There's a hole in the wall.", said("click presentPainting"));
		Assert.Null(shown("keyPresent"));
	}
}
