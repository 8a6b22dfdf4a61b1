using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new run of the host at the main menu, driven by the host's own commands.
public class Game {
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public Game() {
		// Everything the host prints lands in this writer, and Run returns and clears it.
		Console.SetOut(output);
		Screen.SetResolution(800, 480, true);
		Detection.starttime = false;
		host = new Host();
	}

	// Runs the commands and returns what was printed since the last run.
	public string Run(params string[] commands) {
		foreach (string command in commands)
			host.Run(command);
		string printed = output.ToString();
		// Clearing the buffer makes each Run return only text printed during that call.
		output.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>
	/// Steps 0.1 s at a time for at most 600 steps, which is 60 s of game time. The assert then
	/// fails a wait that never finished instead of returning early.
	/// </summary>
	public string WaitUntil(Func<bool> done) {
		string printed = "";
		for (int i = 0; i < 600 && !done(); i++)
			printed += Run("wait 0.1");
		Assert.True(done());
		return printed;
	}

	public string FivePassengers() {
		return Run("click PlayButton", "click FivePassenger", "wait 0.1");
	}

	// Passenger n stands at the kerb at z = 20n; the car waits beside them until they have got in.
	public string PickUp(int n) {
		Run("put car1 0 0 " + 20 * n);
		return WaitUntil(() => Player.Find("end" + n).activeSelf && Player.Find("Main Camera").activeSelf);
	}

	// Their ending point is at z = 280 + 20n.
	public string DropOff(int n) {
		// The count is read before the car moves, so the wait needs a rise caused by this
		// drop-off.
		int dropped = PlayerPrefs.GetInt("RemainingCustomer");
		Run("put car1 0 0 " + (280 + 20 * n));
		return WaitUntil(() => PlayerPrefs.GetInt("RemainingCustomer") > dropped);
	}
}
