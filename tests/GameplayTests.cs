/*
 * Plays rounds of level 3 through the Game helper and checks shared state after each step: the
 * PlayerPrefs for money, passengers and unlocks, whether named objects are active, and what was
 * printed. Most tests start with FivePassengers. PickUp and DropOff then move car1 to a
 * passenger's kerb or ending point and poll in tenths of a second. The poll gives up after sixty
 * seconds with a failed assertion, so a step that never finishes fails the test instead of hanging
 * it.
 */
using UnityEngine;
using Xunit;

public class GameplayTests {
	/// <summary>
	/// xUnit makes a new instance of the class for each fact, so every test gets a fresh Game whose
	/// redirected Console holds only that test's output.
	/// </summary>
	readonly Game game = new Game();

	[Fact]
	public void TimerCountsToSixHundredThenTheGameIsOverAndYesRestarts() {
		game.FivePassengers();
		// The waits add up to 1, then 598, then 601 seconds after entering, so the limit is passed
		// only in the last step.
		Assert.Contains("label \"1/600\"", game.Run("wait 1", "screen"));
		Assert.DoesNotContain("Game over", game.Run("wait 597"));
		Assert.Contains("Game over: " + (int)GameOverState.L_Time_Over, game.Run("wait 3"));
		Assert.Contains("texture Dialogs/Dialog_Restart", game.Run("screen"));
		// On the restart dialog, the point 300,175 loads level 3 again, the level FivePassengers
		// opened.
		Assert.Contains("level 3", game.Run("click 300 175"));
	}

	[Fact]
	public void PickUpOpensTheDoorTakesThePassengerInAndShowsTheirEndingPoint() {
		game.FivePassengers();
		// z = 20 is passenger 1's kerb. Eight seconds later the outside camera is still off, so
		// the pick-up scene starts only after that.
		game.Run("put car1 0 0 20", "wait 1");
		Assert.Contains("texture GamePlay/loading2", game.Run("screen"));
		game.Run("wait 7");
		Assert.False(Player.Find("OutsideCamera").activeSelf);
		string printed = game.WaitUntil(() => Player.Find("OutsideCamera").activeSelf);
		Assert.Contains("AudioSource car1 plays once door", printed);
		// The clip runs forward at half speed here and backward at -0.5 after the pick-up, so one
		// clip both opens and closes the door.
		Assert.Equal(0.5f, Player.Find("car1").animation["Take 001"].speed);
		Assert.Equal(20, Player.Find("CameraPivot").transform.localEulerAngles.y);
		Assert.False(Player.Find("Main Camera").activeSelf);
		game.Run("wait 1");
		Assert.False(Player.Find("trafficcar").GetComponent<Movement>().enabled);
		Assert.True(Player.Find("passenger1_0").transform.position.z > 20);
		// PickUp puts the car at the same kerb and waits for end1 and the main camera, which waits
		// out the rest of the scene.
		game.PickUp(1);
		Assert.False(Player.Find("passenger1").activeSelf);
		Assert.False(Player.Find("OutsideCamera").activeSelf);
		Assert.True(Player.Find("trafficcar").GetComponent<Movement>().enabled);
		Assert.Equal(-0.5f, Player.Find("car1").animation["Take 001"].speed);
	}

	[Fact]
	public void DropOffPaysTenAndFreesTheCarForTheNextPassenger() {
		game.FivePassengers();
		game.PickUp(1);
		Assert.Equal(0, PlayerPrefs.GetInt("rupees"));
		// z = 300 is passenger 1's ending point (280 + 20·1). After seven seconds the drop-off
		// scene has not yet begun.
		game.Run("put car1 0 0 300", "wait 7");
		Assert.False(Player.Find("OutsideCamera").activeSelf);
		game.DropOff(1);
		// After one of five drop-offs, rupees go 0 → 10, passengers 5 → 4 and RemainingCustomer 0
		// → 1.
		Assert.Equal(10, PlayerPrefs.GetInt("rupees"));
		Assert.Equal(4, PlayerPrefs.GetInt("passengers"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemainingCustomer"));
		Assert.True(Player.Find("MoneyIndication").activeSelf);
		Assert.False(Player.Find("end1").activeSelf);
		Assert.NotEqual("yes", PlayerPrefs.GetString("Unlock"));
		// Picking up passenger 2 at z = 40 shows that the car takes the next fare.
		game.PickUp(2);
	}

	[Fact]
	public void TheLastPassengerEndsTheGameUnlocksMaxEarningAndNoOpensTheLevelSelection() {
		game.FivePassengers();
		// Each passenger n is picked up at z = 20n and dropped at 280 + 20n. After four drop-offs
		// the game is still running.
		for (int n = 1; n <= 4; n++) {
			game.PickUp(n);
			game.DropOff(n);
		}
		Assert.False(GamePlayScript.isGameOver);
		game.PickUp(5);
		// The fifth drop-off ends the game with state 1 and brings rupees to 5 × 10 = 50.
		Assert.Contains("Game over: 1", game.DropOff(5));
		Assert.Equal(50, PlayerPrefs.GetInt("rupees"));
		Assert.Equal("yes", PlayerPrefs.GetString("Unlock"));
		// 480,175 on the end dialog loads level 2, the level selection. With Unlock now yes,
		// MaxEarnig opens level 5 there.
		Assert.Contains("level 2", game.Run("wait 0.1", "click 480 175"));
		string printed = game.Run("wait 0.1", "click MaxEarnig");
		Assert.Contains("level 5", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("MaxEarning"));
	}

	[Fact]
	public void ModeOnePaysFifteenAndGivesEachPassengerHundredFortySeconds() {
		// Unlock set to yes beforehand lets MaxEarnig open the level at once, and Mode 1 is the
		// mode under test.
		PlayerPrefs.SetString("Unlock", "yes");
		PlayerPrefs.SetInt("Mode", 1);
		game.Run("click PlayButton", "click MaxEarnig", "wait 0.1");
		Assert.Contains("/140\"", game.Run("screen"));
		game.Run("wait 100");
		// The pick-up comes at 100 of the 140 seconds and sets UniversalTime back into 0–5, so the
		// 140 seconds restart for each passenger.
		game.PickUp(1);
		Assert.InRange(GameTimer.UniversalTime, 0, 5);
		game.DropOff(1);
		Assert.Equal(15, PlayerPrefs.GetInt("rupees"));
		// Counted from the drop-off, 139 seconds keep the game on and 141 end it with state 0.
		Assert.DoesNotContain("Game over", game.Run("wait 139"));
		Assert.Contains("Game over: 0", game.Run("wait 2"));
	}

	[Fact]
	public void SignalsSwitchOnAndOffAgainAndAgainAndLightTheIndicator() {
		game.FivePassengers();
		BoxCollider signal = Player.Find("signal").GetComponent<BoxCollider>();
		// With the 0.1 s of FivePassengers, the signal is off at 2.9 s and on at 3.2 s. It is
		// still on at 7.9 s, off at 8.1 s and on again at 11.1 s, and TrafficLight follows the
		// collider.
		game.Run("wait 2.8");
		Assert.False(signal.enabled || Player.Find("TrafficLight").activeSelf);
		game.Run("wait 0.3");
		Assert.True(signal.enabled && Player.Find("TrafficLight").activeSelf);
		game.Run("wait 4.7");
		Assert.True(signal.enabled);
		game.Run("wait 0.2");
		Assert.False(signal.enabled || Player.Find("TrafficLight").activeSelf);
		game.Run("wait 3");
		Assert.True(signal.enabled);
	}

	[Fact]
	public void NoFineBelowTenRupees() {
		game.FivePassengers();
		// At 3.6 s the signal is on, yet crossing at z = 10 with no rupees brings no ticket.
		game.Run("wait 3.5", "put car1 0 0 10", "wait 0.2");
		Assert.False(Player.Find("Ticket").activeSelf);
	}

	[Fact]
	public void RunningTheSignalCostsTenShowsTheTicketForASecondAndOnceInFiveSeconds() {
		game.FivePassengers();
		game.PickUp(1);
		game.DropOff(1);
		game.PickUp(2);
		game.DropOff(2);
		// Waiting for the collider to go off and then on puts the crossing at the start of a fresh
		// on-phase.
		game.WaitUntil(() => !Player.Find("signal").GetComponent<BoxCollider>().enabled);
		game.WaitUntil(() => Player.Find("signal").GetComponent<BoxCollider>().enabled);
		Assert.DoesNotContain("Exception", game.Run("put car1 0 0 10", "wait 0.1"));
		// The first crossing leaves the 20 rupees from the two drop-offs untouched. Backing to z =
		// 0 and crossing again charges 10 and shows the ticket.
		Assert.Equal(20, PlayerPrefs.GetInt("rupees"));
		game.Run("put car1 0 0 0");
		string printed = game.Run("wait 0.1", "put car1 0 0 10", "wait 0.1");
		Assert.Contains("Money detection", printed);
		Assert.Equal(10, PlayerPrefs.GetInt("rupees"));
		Assert.True(Player.Find("Ticket").activeSelf);
		// One second later the ticket is gone, and a crossing within five seconds of the fine
		// charges nothing.
		game.Run("wait 1", "put car1 0 0 0", "wait 0.1", "put car1 0 0 10", "wait 0.1");
		Assert.False(Player.Find("Ticket").activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("rupees"));
		game.Run("put car1 0 0 0");
		game.WaitUntil(() => !Player.Find("signal").GetComponent<BoxCollider>().enabled);
		game.WaitUntil(() => Player.Find("signal").GetComponent<BoxCollider>().enabled);
		game.Run("wait 0.1", "put car1 0 0 10", "wait 0.1");
		// In the next on-phase the fine is charged again, 10 → 0.
		Assert.Equal(0, PlayerPrefs.GetInt("rupees"));
	}

	[Fact]
	public void TrafficDrivesStopsBehindTheCarAndGoesAtTheMark() {
		game.FivePassengers();
		Traffic traffic = Player.Find("Main Camera").GetComponent<Traffic>();
		game.Run("wait 1");
		Assert.True(traffic.condition);
		float z = Player.Find("trafficcar").transform.position.z;
		Assert.True(z > 2);
		// car1 goes 6 units ahead of the traffic car, off to the side at x = -10. The traffic car
		// then stays put and condition turns false.
		game.Run("put car1 -10 0 " + (z + 6), "wait 1");
		Assert.Equal(z, Player.Find("trafficcar").transform.position.z);
		Assert.False(traffic.condition);
		game.Run("put car1 0 0 0");
		// With car1 moved away, the traffic car drives on and is gone within 20 seconds.
		Assert.Contains("no object named trafficcar", game.Run("wait 20", "show trafficcar"));
	}

	[Fact]
	public void TrafficGoesOnEnteringATrigger() {
		game.FivePassengers();
		// At 3.6 s the signal is on, and placing the traffic car at z = 10 makes it leave within
		// 0.1 s.
		game.Run("wait 3.5", "put trafficcar 0 0 10");
		Assert.Contains("no object named trafficcar", game.Run("wait 0.1", "show trafficcar"));
	}

	[Fact]
	public void PassengersWalkOnTheGroundTowardTheirDoorButNotOnceTheGameIsOver() {
		game.FivePassengers();
		// The walker starts 3 units up. Within a second it stands at y = 0 and has moved in +x and
		// −z.
		game.Run("put walker -6 3 6", "wait 1");
		Vector3 walked = Player.Find("walker").transform.position;
		Assert.Equal(0, walked.y, 3);
		Assert.True(walked.x > -6 && walked.z < 6);
		// After SetGameOverWithCrash the same start leaves the walker at x = -6.
		Player.Find("Gameplay").SendMessage("SetGameOverWithCrash", 1);
		game.Run("put walker -6 0 6", "wait 1");
		Assert.Equal(-6, Player.Find("walker").transform.position.x);
	}

	[Fact]
	public void LightFadesInToNineTenths() {
		game.FivePassengers();
		Light light = Player.Find("Directional Light").GetComponent<Light>();
		Assert.InRange(light.intensity, 0, 0.01f);
		game.Run("wait 40");
		// Near zero on entering and between 0.9 and 0.901 after 40 s, so the fade stops at its
		// target.
		Assert.InRange(light.intensity, 0.9f, 0.901f);
	}

	[Fact]
	public void MoneyIndicationPlaysTheCashSoundAndHides() {
		game.FivePassengers();
		GameObject money = Player.Find("MoneyIndication");
		money.SetActive(true);
		// Soundplay and Remove are sent directly, and the empty Run collects what they printed.
		money.SendMessage("Soundplay");
		money.SendMessage("Remove");
		Assert.Contains("AudioSource MoneyIndication plays once cash", game.Run());
		Assert.False(money.activeSelf);
	}

	[Fact]
	public void PassengerMarkerFadeIsHandedToiTween() {
		// iTween's stub prints the hash keys sorted, so the expected text does not depend on
		// Hashtable order.
		Assert.Contains("iTween.FadeTo PassengerMarker alpha=0.5 looptype=pingPong time=0.5", game.FivePassengers());
	}
}
