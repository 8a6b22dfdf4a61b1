/*
 * Each test starts on the level selection, reached by the constructor's PlayButton click. The
 * tests cover back, the open five-passenger level, and the two locked choices with their dialogs
 * and the PlayerPrefs they leave.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests {
	readonly Game game = new Game();

	public LevelSelectionTests() {
		game.Run("click PlayButton");
	}

	[Fact]
	public void BackOpensTheCarSelection() {
		Assert.Contains("plays once touch\nlevel 1", game.Run("wait 0.1", "click backButton"));
	}

	[Fact]
	public void FivePassengersShowsLoadingAndOpensLevel3() {
		GameObject loading = Player.Find("loading");
		string printed = game.Run("wait 0.1", "click FivePassenger");
		Assert.True(loading.activeSelf);
		Assert.Contains("level 3", printed);
		Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
		Assert.Equal(0, PlayerPrefs.GetInt("MaxEarning"));
	}

	[Fact]
	public void TenPassengersIsLockedAndItsDialogHoldsTheScene() {
		game.Run("wait 0.1", "click tenpassenger");
		Assert.Contains("texture Dialogs/Dialog_LevelLocked", game.Run("screen"));
		// While the locked dialog shows, FivePassenger and backButton load nothing. 400,175
		// dismisses it with the touch sound.
		Assert.DoesNotContain("level", game.Run("click FivePassenger", "click backButton"));
		Assert.Contains("plays once touch", game.Run("click 400 175"));
		Assert.DoesNotContain("Dialog_LevelLocked", game.Run("wait 0.1", "screen"));
		Assert.Contains("level 3", game.Run("click FivePassenger"));
	}

	[Fact]
	public void MaxEarningIsLockedUntilFivePassengersIsFinished() {
		game.Run("wait 0.1", "click MaxEarnig");
		Assert.True(Player.Find("LevelLockedMessage").activeSelf);
		game.Run("click OkButton");
		Assert.False(Player.Find("LevelLockedMessage").activeSelf);
		// The selection stays on level 2 after the message closes.
		Assert.Equal(2, Application.loadedLevel);
	}
}
