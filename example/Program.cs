/*
 * Each input line is split into words, turned by Parse into an action that drives Player, run, and
 * then followed by one Status line; a line that Parse rejects is echoed back as not a command.
 * Parse tries each command form in turn and uses Point to turn the trailing words into a screen
 * position, given either as two numbers or as the centre of a named object. Status reads the car's
 * Car_parked script to report what a level shows, so outside a level it gives only the scene
 * number.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the game on the console: loads scene 0, then runs one command a line from standard input
/// and prints what the screen shows after it.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// With the invariant culture, float parsing takes a dot as the decimal mark and
		// ToString("0.##") prints one, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The size must be set before Player.Load(0), because Scenes lays everything out from
		// Screen at build time; int.Parse throws on an argument that is not a number.
		if (args.Length == 2)
		{
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		Player.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries makes repeated spaces harmless; an empty line gives no words,
			// Parse returns null and the line is reported as not a command.
			Action command = Program.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			if (command == null)
			{
				Console.WriteLine("not a command: " + line);
				continue;
			}
			command();
			Console.WriteLine(Program.Status());
		}
	}

	/// <summary>P is X Y in pixels from the bottom left, or an object's name.</summary>
	private static Vector2? Point(string[] words)
	{
		float x, y;
		// "100 50" gives the point (100, 50), "car" gives the centre of the car's collider, and
		// any other word count gives null.
		if (words.Length == 2 && float.TryParse(words[0], out x) && float.TryParse(words[1], out y))
		{
			return new Vector2(x, y);
		}
		return words.Length == 1 ? Player.Centre(words[0]) : null;
	}

	/// <summary>The command that a line asks for, or null when it is none.</summary>
	public static Action Parse(string[] words)
	{
		string name = words.Length > 0 ? words[0] : "";
		string first = words.Length > 1 ? words[1] : "";
		int number;
		float seconds;
		TouchPhase phase;
		// A touch's point comes after its id and phase, so "touch 1 began 260 160" hands Point the
		// words "260" and "160"; every other command's point starts after its name.
		Vector2? point = Program.Point(words.Skip(name == "touch" ? 3 : 1).ToArray());
		if (name == "tap" && point != null)
		{
			return () => Player.Tap(point.Value);
		}
		// Enum.TryParse also accepts numeric strings such as "9" as a phase, so a phase word
		// starting with a digit is refused first; words[2] is never empty, because empty entries
		// were dropped.
		if (name == "touch" && int.TryParse(first, out number) && words.Length > 2 && !char.IsDigit(words[2][0]) && Enum.TryParse(words[2], true, out phase) && point != null)
		{
			return () => Player.Touch(number, phase, point.Value);
		}
		if (words.Length == 2 && name == "wait" && float.TryParse(first, out seconds))
		{
			return () => Player.Wait(seconds);
		}
		if (words.Length == 1 && name == "park")
		{
			return Player.Park;
		}
		if (words.Length == 2 && name == "hit")
		{
			return () => Player.Hit(first);
		}
		if (words.Length == 2 && name == "sound" && (first == "on" || first == "off"))
		{
			return () => { LevelSelection.sound = first == "on"; Player.Frame(); };
		}
		// 0 to 22 are the scene numbers that Scenes.Build knows. The extra Frame runs Start on the
		// new scene's scripts before Status is printed.
		if (words.Length == 2 && name == "load" && int.TryParse(first, out number) && number >= 0 && number <= 22)
		{
			return () => { Player.Load(number); Player.Frame(); };
		}
		return null;
	}

	/// <summary>The scene, and in a level what its screen shows.</summary>
	public static string Status()
	{
		string status = "scene " + Application.loadedLevel;
		GameObject car = Player.Find("car");
		// Only a level has an object named car with a Car_parked script, so scenes 0 to 2 stop at
		// the scene number.
		Car_parked parked = car == null ? null : (Car_parked)car.GetComponent(typeof(Car_parked));
		if (parked == null)
		{
			return status;
		}
		// When several end screens are active, the first in the order win, lose, timeup, congrats
		// is reported.
		string screen = parked.winscreen.active ? "win" : parked.losescreen.active ? "lose" : parked.timeupscreen.active ? "timeup" : parked.congscreen.active ? "congrats" : "none";
		SteeringControl wheel = (SteeringControl)parked.wheel_controller.GetComponent(typeof(SteeringControl));
		string[] shown = new string[]
		{
			status, "screen " + screen,
			"timer " + ((TextMesh)parked.timer.GetComponent(typeof(TextMesh))).text,
			"wheel " + wheel.finalangle.ToString("0.##"), "x " + wheel.x.ToString("0.##"),
			"needle " + parked.wheel_control_arrow.transform.localEulerAngles.y.ToString("0.##"),
			"speed " + Car_Controller.currentspeed.ToString("0.##"),
			"engine " + (parked.audio_source3 == null ? 0f : parked.audio_source3.volume).ToString("0.##"),
			"unlocked " + PlayerData.getLevel(), "deaths " + LevelManager.deadamount
		};
		// Numbers are printed with at most two decimals, and an engine source that is still null
		// counts as volume 0, for example "scene 3 | screen none | ... | speed 0 | engine 0 |
		// unlocked 3 | deaths 0".
		return string.Join(" | ", shown);
	}
}
