using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity's is.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the stand-in player, as the program does, from the main menu on.
/// </summary>
public class GameTests {
	/// <summary>
	/// Each array ends with a wait long enough for the next stage to begin. Every later test
	/// replays these arrays in order, so a timing changed here affects all the tests that follow
	/// this stage.
	/// </summary>
	static readonly string[] ToMaking = { "wait 3", "tap play_button", "wait 3" };
	static readonly string[] Motherboard = { "tap red", "wait 2", "drag motherboard rect1", "wait 2.5" };
	static readonly string[] Chips = { "drag chip rect2", "drag cell rect3", "drag jeck rect4", "wait 4", "tap wire", "wait 1.5", "drag wire rect5", "drag nut1 rect6", "drag nut2 rect7", "wait 4" };
	static readonly string[] MakingScrews = { "drag screw_driver rect6", "wait 4.5", "drag screw_driver rect7", "wait 8" };
	static readonly string[] Cover = { "drag case rect8", "wait 1.5", "drag screen rect9", "wait 1.5", "drag keypad rect10", "wait 4" };
	static readonly string[] Loading = { "wait 6.2" };
	static readonly string[] Fixing = { "drag memory_card rect1", "drag sim rect2", "wait 1.5", "drag battery rect3", "wait 1.5", "drag battery_cover rect3", "wait 1.5", "drag nut1 rect6", "drag nut2 rect7", "wait 1.5" };
	static readonly string[] FixingScrews = { "drag screw_driver rect6", "wait 4.5", "drag screw_driver rect7", "wait 8.5" };
	static readonly string[] Packing = { "tap red_box", "wait 1.5", "drag red_box rect1", "wait 8.2" };

	/// <summary>
	/// Each test gets its own writer, because xUnit builds a new instance of the class for every
	/// test.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Player.Start (output);
	}

	/// <summary>Runs the commands and returns the lines that they printed.</summary>
	List<string> Play (params string[][] steps) {
		// Marks where this call's output begins, so lines printed earlier, such as those from
		// loading level 0 in the constructor, are left out.
		int start = output.GetStringBuilder ().Length;
		foreach (string command in steps.SelectMany (s => s)) Player.Run (command);
		// The output ends with a newline, so the list's last entry is an empty string, which none
		// of the checks look for.
		return output.ToString ().Substring (start).Split (Environment.NewLine).ToList ();
	}

	/// <summary>
	/// Lets a test pass loose commands, as in Play ("wait 6"); the other overload takes whole
	/// stages, as in Play (ToMaking, Motherboard).
	/// </summary>
	List<string> Play (params string[] commands) { return Play (new[] { commands }); }

	/// <summary>Asserts that the lines hold these, in this order.</summary>
	static void InOrder (List<string> lines, params string[] expected) {
		int at = 0;
		foreach (string line in expected) {
			// Each search begins at the index of the previous match, so the expected lines must be
			// printed in the given order, and other lines may fall between them.
			at = lines.IndexOf (line, at);
			Assert.True (at >= 0, "missing, or out of order: " + line);
		}
	}

	/// <summary>
	/// Goes through GameObject.Find, so a name that the level lacks gives a placeholder at the
	/// origin, while an inactive object gives null and throws here.
	/// </summary>
	static Vector3 Position (string name) { return GameObject.Find (name).transform.position; }

	[Fact]
	public void MainMenuIntroDropsTheTitleGrowsTheButtonsAndBlinks () {
		// Only the constructor's single frame has run, and the play button is already at scale 0;
		// the six-second wait below lets it grow to 1.
		Assert.Equal (0f, GameObject.Find ("play_button").transform.localScale.x);
		List<string> lines = Play ("wait 6");
		Assert.Equal (2.095644f, Position ("title").y, 4);
		Assert.Equal (1f, GameObject.Find ("play_button").transform.localScale.x, 4);
		Assert.Equal (1f, GameObject.Find ("rate_us_button").transform.localScale.y, 4);
		InOrder (lines, "wifi_signal1 shown", "wifi_signal2 shown", "wifi_signal1 hidden", "wifi_signal1 shown");
		InOrder (lines, "battery_cell2 shown", "battery_cell3 shown", "battery_cell4 shown", "battery_cell2 hidden");
		InOrder (lines, "sound title_sound plays", "sound battery_sound plays", "sound buttons_sound plays", "sound battery_sound plays");
	}

	[Fact]
	public void MenuButtonsDoNothingUntilTheyHaveGrown () {
		// Both taps come two seconds into the menu, before the buttons have grown, so nothing
		// loads and no address opens.
		List<string> early = Play ("wait 2", "tap play_button", "tap rate_us_button");
		Assert.DoesNotContain (early, l => l.StartsWith ("open ") || l.StartsWith ("level "));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PlayOpensTheMakingScene () {
		Assert.Contains ("level 2 loaded", Play (ToMaking));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void RateUsOpensTheStorePage () {
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.daltalix.mobile.phone.factory", Play ("wait 3", "tap rate_us_button"));
	}

	[Fact]
	public void ColourButtonsWaitForTheCloudsThenSetTheColourAndBringTheBoard () {
		// One second into the making scene, the colour buttons don't answer yet, so red stays
		// false.
		Play ("wait 3", "tap play_button", "wait 1", "tap red");
		Assert.False (GameManager.Instance.red);
		// Two seconds later, purple takes effect, and the tap on red right after it is ignored, so
		// only one colour gets chosen.
		List<string> lines = Play ("wait 2", "tap purple", "tap red", "wait 2");
		Assert.True (GameManager.Instance.purple);
		Assert.False (GameManager.Instance.red);
		Assert.Contains ("mobile sprite swd", lines);
		Assert.Equal (5.94f, Position ("cloud1").x, 4);
		Assert.Equal (2.407843f, Position ("motherboard").x, 4);
		Assert.NotNull (GameObject.Find ("motherboard").GetComponent<Drag> ());
	}

	[Fact]
	public void DragLightsTheTargetAndSendsAMissBackButHandsAHitToTheScene () {
		Play (ToMaking);
		Play ("tap red", "wait 2");
		GameObject board = GameObject.Find ("motherboard");
		// Reading the scale before and after 0.2 s shows that the board is pulsing while it waits
		// to be dragged.
		float scale = board.transform.localScale.x;
		Play ("wait 0.2");
		Assert.NotEqual (scale, board.transform.localScale.x);
		List<string> heard = new List<string> ();
		Drag drag = board.GetComponent<Drag> ();
		drag.ActionDownEvent += () => heard.Add ("down");
		drag.ActionMoveEvent += () => heard.Add ("move");
		drag.ActionUpEvent += () => heard.Add ("up");

		// The point (5, 5) lies away from rect1, so this is a miss: the drop sound plays, the
		// board goes back to x 2.41, and Drag raises all three events, one for each frame of the
		// touch.
		List<string> miss = Play ("drag motherboard 5 5");
		InOrder (miss, "sound pick plays", "indication1 shown", "sound drop plays", "indication1 hidden", "motherboard at (2.41, 0.00)");
		Assert.Equal (new[] { "down", "move", "up" }, heard);

		// Dragging onto rect1 hits: no drop sound plays, and the events gain only down and move,
		// so the release goes to the scene and not to Drag.
		List<string> hit = Play ("drag motherboard rect1", "wait 1");
		Assert.DoesNotContain ("sound drop plays", hit);
		InOrder (hit, "sound pick plays", "indication1 shown", "indication1 hidden", "motherboard sprite motherboardd");
		Assert.Equal (new[] { "down", "move", "up", "down", "move" }, heard);
		Assert.Equal (-0.5788516f, board.transform.position.x, 4);
		// Checked for exact equality, not to four places: after the hit, the board must sit at
		// scale 1 and not partway through a pulse.
		Assert.Equal (1f, board.transform.localScale.x);
	}

	[Fact]
	public void AssemblingThePhoneCelebratesAndOpensTheLoadingScene () {
		Play (ToMaking, Motherboard);
		InOrder (Play (Chips), "chip sprite cpu", "sound excellent plays", "wire sprite Vector-Smart-Object6", "nut2 sprite nuts-copy-3", "text hidden");
		// The screws and the cover stages finish the phone, and the celebration ends with the
		// loading level.
		InOrder (Play (MakingScrews, Cover), "sound screw_sound plays", "sound screw_sound stops", "case sprite white-case", "taskparticles active", "sound great plays", "level 1 loaded");
	}

	[Fact]
	public void ScrewdriverScrewsNut1ThenNut2ThenLeaves () {
		Play (ToMaking, Motherboard, Chips);
		// After Chips, screw1 is set, so the first screwdriver drag works on nut1, turns it to 43
		// degrees and passes the turn to screw2.
		Assert.True (GameManager.Instance.screw1);
		Play ("drag screw_driver rect6", "wait 4.5");
		Assert.Equal (43f, GameObject.Find ("nut1").transform.localRotation.eulerAngles.z);
		Assert.Equal (0f, GameObject.Find ("nut2").transform.localRotation.eulerAngles.z);
		Assert.False (GameManager.Instance.screw1);
		Assert.True (GameManager.Instance.screw2);
		Assert.Equal (2.76f, Position ("screw_driver").x, 4);
		Play ("drag screw_driver rect7", "wait 5");
		Assert.Equal (43f, GameObject.Find ("nut2").transform.localRotation.eulerAngles.z);
		Assert.False (GameManager.Instance.screw2);
		Assert.Equal (5.31f, Position ("screw_driver").x, 4);
		// With both flags now false, a further drag onto rect7 moves nothing: the driver stays at
		// 5.31.
		Play ("drag screw_driver rect7", "wait 1");
		Assert.Equal (5.31f, Position ("screw_driver").x, 4);
	}

	[Fact]
	public void LoadingScreenShowsTheInterstitialAndOpensTheFixingScene () {
		Play (ToMaking, Motherboard, Chips, MakingScrews);
		// Cover ends on the loading level, which shows an interstitial as it opens.
		InOrder (Play (Cover), "level 1 loaded", "ad: interstitial shows");
		// No level loads in the next 4.8 s, but one does within 0.4 s after that, so level 3 opens
		// between 4.8 and 5.2 s after Cover ends, once a new interstitial has been requested.
		Assert.DoesNotContain ("level 3 loaded", Play ("wait 4.8"));
		InOrder (Play ("wait 0.4"), "ad: interstitial loads", "level 3 loaded");
	}

	[Fact]
	public void FixingShowsTheChosenColourAndOpensThePackingScene () {
		Play (ToMaking, Motherboard, Chips, MakingScrews, Cover);
		// The first sprites that level 3 sets follow the red colour chosen in the Motherboard
		// stage.
		InOrder (Play (Loading), "level 3 loaded", "mobile sprite mobile-1-stage-copy 1", "battery_cover sprite a 1");
		InOrder (Play (Fixing, FixingScrews), "text1 hidden", "text2 hidden", "nut2 sprite nuts-copy-3", "sound screw_sound stops", "sound screw_sound stops", "particles task_particles play", "level 4 loaded", "mobile sprite 6");
	}

	[Fact]
	public void PackingClosesTheBoxOnTheFirstTapAndPacksItOnTheDrag () {
		Play (ToMaking, Motherboard, Chips, MakingScrews, Cover, Loading, Fixing);
		// Level 4 opens with the Unity Ads video, before the box and the phone are set up.
		InOrder (Play (FixingScrews), "level 4 loaded", "ad: video shows", "box_close hidden", "mobile sprite 6", "indication1 shown");
		// The first drag onto rect1 only closes the box: the packed sprite does not appear yet,
		// though the mobile flag is set.
		List<string> closing = Play ("drag red_box rect1", "wait 1.5");
		InOrder (closing, "indication1 hidden", "box_open hidden", "box_close shown");
		Assert.DoesNotContain ("red_box sprite Group-8-copy-4", closing);
		Assert.True (GameManager.Instance.mobile);
		// The second drag packs the phone, plays the box animation and moves on to the truck.
		InOrder (Play ("drag red_box rect1", "wait 5.5"), "indication2 shown", "mobile hidden", "red_box sprite Group-8-copy-4", "box animation plays", "box animation stops", "sound excellent plays", "level 5 loaded");
	}

	[Fact]
	public void TruckTakesTheThreeBoxesBehindItsShutterAndDrivesOff () {
		// Take (3) drops Packing's final wait, so the timing below counts from the packing drag.
		Play (ToMaking, Motherboard, Chips, MakingScrews, Cover, Loading, Fixing, FixingScrews, Packing.Take (3).ToArray ());
		// By 6.5 s, the truck level has loaded, but the shutter does not answer yet; after 1.7 s
		// more, it does.
		List<string> moving = Play ("wait 6.5", "tap shutter");
		Assert.Contains ("level 5 loaded", moving);
		Assert.DoesNotContain ("sound shutter_sound plays", moving);
		InOrder (Play ("wait 1.7", "tap shutter", "wait 2.2"), "indication2 shown", "sound shutter_sound plays", "indication2 hidden", "sound shutter_sound stops");
		// Box2 dragged before its turn stays where it lands: rect2 is a placeholder at the origin,
		// so box2 is printed at (0, 0) and not as gone.
		Assert.Contains ("box2 at (0.00, 0.00)", Play ("drag box2 rect2"));
		// Loaded in order 1, 2, 3, 0.7 s apart, each box goes away onto the truck.
		InOrder (Play ("drag box1 rect1", "wait 0.7", "drag box2 rect2", "wait 0.7", "drag box3 rect3", "wait 0.7"), "box1_on_truck shown", "box1 is gone", "box2 is gone", "box3_on_truck shown", "indication4 shown");
		// Closing the shutter sends the truck off, and the game moves on to level 6.
		InOrder (Play ("tap shutter", "wait 6"), "sound shutter_sound plays", "sound excellent plays", "sound truck_sound plays", "sound truck_sound stops", "level 6 loaded");
	}
}
