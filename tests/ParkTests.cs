/*
 * Runs the built example under dotnet as a child process, types commands into its standard input
 * and checks the transcript it prints. Every expected time follows from 0.02 seconds per frame:
 * each wait of n seconds adds 50n frames, and each tap, esc, click, drive, hit or part command
 * adds one frame. Most tests start from the Menu and Ride1 transcripts.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ParkTests
{
	/// <summary>
	/// Scene 0's loader switches to scene 1 during the first 50 frames, and at 1.00 the status
	/// reads menu.
	/// </summary>
	const string Menu = "scene 0\nscene 1\n1.00 menu\n";
	/// <summary>
	/// After one click frame the time is 1.02. The train line comes from Build, and all sound
	/// values still hold their defaults.
	/// </summary>
	const string Ride1 = "ads closed\nscene 2\ntrain plays\n1.02 speed 0 volume 1 pitch 1 wheel 0 rival 0 0 0\n";

	// Starts the example, types the lines and returns what it prints.
	static string Run(params string[] lines)
	{
		using Process park = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Park.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		});
		park.StandardInput.Write(string.Join("\n", lines) + "\n");
		// Closing input makes ReadLine return null, which ends Main. The output is read to the end
		// before WaitForExit so a full pipe cannot stall the child.
		park.StandardInput.Close();
		string output = park.StandardOutput.ReadToEnd();
		park.WaitForExit();
		return output;
	}

	[Fact]
	public void LoaderOpensTheMenuOnceRightAfterStart()
	{
		// A second menu line at 5.00 with no new scene line shows that the loader did not load
		// again.
		Assert.Equal(Menu + "5.00 menu\n", Run("wait 1", "wait 4"));
	}

	[Fact]
	public void MenuLoadsRide1OrQuitsOnEscape()
	{
		Assert.Equal(Menu + Ride1, Run("wait 1", "click LoadRide1"));
		// After esc prints quit, Main prints 1.02 and stops because quitting is set, so the last
		// "wait 1" never runs.
		Assert.Equal(Menu + "quit\n1.02 menu\n", Run("wait 1", "esc", "wait 1"));
	}

	[Theory]
	[InlineData("Ride_FunWheel", "funWheel")]
	[InlineData("Ride_GravitySpin", "gravitySpin")]
	[InlineData("Ride_RollerCoaster", "rollerCoaster")]
	[InlineData("Ride_TiltNWhirl", "tiltNWhirl")]
	[InlineData("Ride_CliffGLider", "cliffGlider")]
	[InlineData("Ride_TeacupSpin", "teacupSpin")]
	[InlineData("Ride_TrippleAxis", "trippleAxis")]
	[InlineData("Ride_SlingShot", "slingShot", "slingShot rewinds\nslingShot plays\n")]
	[InlineData("Ride_TumbleCoaster", "tumblerCoaster")]
	[InlineData("Ride_AirplaneSpin", "airplaneSpin")]
	[InlineData("Ride_BumperCars", "bumperCars", "")]
	[InlineData("Ride_TheOctopus", "theOctopus")]
	public void RideButtonPutsTheCameraOnTheRide(string button, string ride, string effects = null)
	{
		effects ??= ride + " rewinds\n";
		Assert.Equal(Menu + effects + "ads closed\n1.02 riding " + ride + "\n", Run("wait 1", "click " + button));
	}

	[Fact]
	public void TapAfterASecondOrEscapeLeavesTheRide()
	{
		string output = Run("wait 1", "click Ride_FunWheel", "tap", "click Ride_TheOctopus", "wait 1", "tap", "click Ride_TheOctopus", "esc");
		// The tap at 1.04 does not leave the ride. The next click fails its guard, so it prints
		// 1.04 again without a frame. After "wait 1" the tap at 2.06 returns to the menu.
		Assert.EndsWith("1.02 riding funWheel\n1.04 riding funWheel\n1.04 riding funWheel\n2.04 riding funWheel\nads shown\n2.06 menu\n"
			+ "theOctopus rewinds\nads closed\n2.08 riding theOctopus\nads shown\n2.10 menu\n", output);
	}

	[Fact]
	public void TapInRide1LoadsTheMenuAndEscapeTheLoader()
	{
		Assert.EndsWith(Ride1 + "scene 1\n1.04 menu\n", Run("wait 1", "click LoadRide1", "tap"));
		// Esc leads back to scene 0, whose status line is only "1.04".
		Assert.EndsWith(Ride1 + "scene 0\n1.04\n", Run("wait 1", "click LoadRide1", "esc"));
	}

	[Fact]
	public void EveryNewContactPlaysTheCrash()
	{
		// Three pieces mean two "crash plays", one for each hit.
		Assert.Equal(3, Run("wait 1", "click LoadRide1", "hit", "part", "hit").Split("crash plays").Length);
	}

	[Fact]
	public void BeepStartsOnlyOnceContactHasLastedASecond()
	{
		// The hit frame plus 48 frames is less than a second of contact.
		Assert.DoesNotContain("beep", Run("wait 1", "click LoadRide1", "hit", "wait 0.96", "part", "wait 2"));
		Assert.Contains("beep plays", Run("wait 1", "click LoadRide1", "hit", "wait 1"));
	}

	[Fact]
	public void CarSpeedSetsTheSoundsAndTheParkClosesWithCheers()
	{
		string output = Run("wait 1", "click LoadRide1", "drive 3 4 0", "wait 0.2", "wait 0.2", "wait 75.46", "wait 0.2", "wait 1.8", "wait 0.2");
		Assert.Contains("1.04 speed 0.5 volume 0.016666668 pitch 0.5 ", output);
		Assert.Contains("1.44 speed 0 volume 0 pitch 0 ", output);
		Assert.Matches("76.90 .*\ncheers plays\n77.10 ", output);
		// Drive ends at 1.04, two waits of 0.2 reach 1.44, and 75.46 more reach 76.90. The cheers
		// start within the next 0.2 seconds, and the train stops between 78.90 and 79.10.
		Assert.Matches("78.90 .*\ntrain stops\n79.10 ", output);
	}

	[Fact]
	public void WheelTurnsOppositeToTheCarsYaw()
	{
		// A yaw of 30 degrees gives a wheel angle of -30, because the stub keeps raw angles.
		Assert.EndsWith(" wheel -30 rival 0 0 0\n", Run("wait 1", "click LoadRide1", "drive 0 0 30"));
	}

	[Fact]
	public void RivalFollowsTheCar()
	{
		// Each drive frame moves the rival's destination to the car's position, (3, 0, 4) and then
		// (-2, 0, 1).
		Assert.Matches(" rival 3 0 4\n.* rival -2 0 1\n$", Run("wait 1", "click LoadRide1", "drive 3 4 0", "drive -2 1 0"));
	}
}
