/*
 * Checks the main menu a new Game opens on: the start-up calls to music, ads, analytics, sign-in
 * and the exit dialog, and what each button does. It also covers the driving-style and rate-us
 * panels, which hold the other buttons while open, and the scaling for a wider screen. Results
 * come from printed lines, PlayerPrefs and the state of named objects. Clicks given as coordinates
 * hit buttons that dialogs draw on screen.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	readonly Game game = new Game();

	[Fact]
	public void OpeningPlaysTheMusicLoadsAdsTriesSignInAndPulsesPlay() {
		string printed = game.Run("wait 0.1");
		AudioSource music = Player.Find("MainMenu").GetComponent<AudioSource>();
		Assert.True(music.loop);
		Assert.Contains("AudioSource MainMenu plays Menubackground, looped", printed);
		Assert.Contains("AdNetworkID_Android.LoadAdNetworks\nAdNetworkID_Android.loadMainMenu", printed);
		Assert.Contains("FlurryAgent.onStartSession " + AdNetworkID_Android.FLURRY_ID, printed);
		// The wrapper's beginSignIn raises onSignInFailedEvent at once, so the failure line comes
		// straight after it.
		Assert.Contains("beginSignIn: no sign-in service here\nFailed:  hasSignInFailedEventListener", printed);
		Assert.Contains("com.unity.exitdialog.MainActivity.CreateExitDialog()", printed);
		Assert.Contains("iTween.FadeTo PlayButton alpha=0.5 looptype=pingPong time=1", printed);
	}

	[Fact]
	public void PlayOpensTheCarSelectionWhichOpensTheLevelSelection() {
		string printed = game.Run("wait 0.1", "click PlayButton");
		// Level 1 is followed straight away by level 2, and car1 is stored as the selected car.
		Assert.Contains("plays once touch\nlevel 1\ncar selection (not in this code): car1\nlevel 2", printed);
		Assert.Equal("car1", PlayerPrefs.GetString("selected_car"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void FeedbackComposesAnEmail() {
		string printed = game.Run("wait 0.1", "click FeedbackButton");
		Assert.Contains("com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT + ", " + AdNetworkID_Android.PACKAGE_NAME + ", " + AdNetworkID_Android.EMAIL_VERSION + ", " + AdNetworkID_Android.EMAIL_ID + ")", printed);
	}

	[Fact]
	public void MoreOpensTheMoreAppsAddress() {
		Assert.Contains("Application.OpenURL " + AdNetworkID_Android.MORE_APPS_URL, game.Run("wait 0.1", "click MoreButton"));
	}

	[Fact]
	public void LeaderboardSignsInFirstWhenSignedOut() {
		string printed = game.Run("wait 0.1", "click LeaderBoard");
		// Sign-in fails, yet the leaderboard is still asked for afterward.
		Assert.Contains("beginSignIn: no sign-in service here\nFailed:  hasSignInFailedEventListener\n", printed);
		Assert.Contains("GooglePlayCenterWrapper.showLeaderboard cashboard", printed);
	}

	[Fact]
	public void DrivingStylePanelSetsSteeringOrTiltAndHoldsTheButtonsMeanwhile() {
		game.Run("wait 0.1", "click settings");
		Assert.True(Player.Find("drivingstyle").activeSelf);
		// While drivingstyle is open, Play and More load nothing. tilt stores steering 1, steering
		// stores 0, and each closes the panel.
		Assert.DoesNotContain("level 1", game.Run("click PlayButton", "click MoreButton"));
		game.Run("click tilt");
		Assert.Equal(1, PlayerPrefs.GetInt("steering"));
		Assert.False(Player.Find("drivingstyle").activeSelf);
		game.Run("click settings", "click steering");
		Assert.Equal(0, PlayerPrefs.GetInt("steering"));
		Assert.False(Player.Find("drivingstyle").activeSelf);
		Assert.Contains("level 1", game.Run("click PlayButton"));
	}

	[Fact]
	public void MusicButtonMutesAndUnmutes() {
		game.Run("wait 0.1", "click MusicButton");
		Assert.Equal(0, Player.Find("MainMenu").GetComponent<AudioSource>().volume);
		// The sprite shows the state a click would switch to: on while muted, off while playing.
		Assert.Equal("on", Player.Find("MusicButton").GetComponent<SpriteRenderer>().sprite.name);
		game.Run("click MusicButton");
		Assert.Equal(1, Player.Find("MainMenu").GetComponent<AudioSource>().volume);
		Assert.Equal("off", Player.Find("MusicButton").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void RateUsShowsWhenAskedForAndSureOpensTheMarket() {
		// rateus 2 makes the dialog show on opening. 300,175 sets -1 and opens the market page for
		// PACKAGE_NAME.
		PlayerPrefs.SetInt("rateus", 2);
		game.Run("wait 0.1");
		Assert.Contains("texture Dialogs/Dialog_RateUs", game.Run("screen"));
		Assert.DoesNotContain("level 1", game.Run("click PlayButton"));
		string printed = game.Run("click 300 175");
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("Application.OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, printed);
		Assert.DoesNotContain("Dialog_RateUs", game.Run("wait 0.1", "screen"));
	}

	[Fact]
	public void RateUsLaterHidesTheDialogAndFreesTheButtons() {
		// 490,175 on the rate-us dialog sets rateus to 0 and frees the menu buttons.
		PlayerPrefs.SetInt("rateus", 2);
		game.Run("wait 0.1", "click 490 175");
		Assert.DoesNotContain("Dialog_RateUs", game.Run("wait 0.1", "screen"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("level 1", game.Run("click PlayButton"));
	}

	[Fact]
	public void RateUsStaysAwayOtherwise() {
		Assert.DoesNotContain("Dialog_RateUs", game.Run("wait 0.1", "screen"));
	}

	[Fact]
	public void BackKeyAsksForAnAdAndTheExitDialog() {
		string printed = game.Run("wait 0.1", "key Escape");
		// The back key asks for the interstitial first, then for the exit dialog.
		Assert.Contains("AdMob.showInterstitial\ncom.unity.exitdialog.MainActivity.ShowExitDialog()", printed);
	}

	[Fact]
	public void ScreenFitScalesAndPlacesForTheAspect() {
		// A 960×480 screen is 2.0 wide to 800×480's 1.667, a ratio of 1.2, which is the scale
		// expected; x = 480 is the middle of the 960-pixel width.
		Screen.SetResolution(960, 480, true);
		game.Run("wait 0.1", "click settings", "wait 0.1");
		Assert.Equal(1.2f, Player.Find("drivingstyle").transform.localScale.x, 3);
		Assert.Equal(480, Player.Find("drivingstyle").transform.position.x, 3);
		Assert.Equal(1.2f, Player.Find("background").transform.localScale.x, 3);
		Assert.Equal(480, Player.Find("background").transform.position.x, 3);
		GameObject button = Player.Find("PlayButton");
		// MultiScaleX is called directly on PlayButton, which ends centred at x = 480.
		MultiresolutionObject.MultiScaleX(button);
		Assert.Equal(480, button.transform.position.x, 3);
	}

	/// <summary>
	/// A component made for these tests: it builds a ConfirmationExitDialog, passes OnGUI to it and
	/// records which event fired.
	/// </summary>
	class ExitDialogScript : MonoBehaviour {
		public ConfirmationExitDialog dialog;
		public string clicked = "";

		void Start() {
			dialog = new ConfirmationExitDialog();
			dialog.Exit_Button_Yes_OnClick += () => clicked += "yes ";
			dialog.Exit_Button_No_OnClick += () => clicked += "no ";
		}

		void OnGUI() {
			dialog.OnGUI();
		}
	}

	[Fact]
	public void ConfirmationDialogRaisesYesAndNoOnceShown() {
		ExitDialogScript script = Player.Find("MainMenu").AddComponent<ExitDialogScript>();
		// A click before Show records nothing. Once shown, 300,175 raises yes and 490,175 raises
		// no.
		game.Run("click 300 175");
		script.dialog.Show();
		game.Run("click 300 175", "click 490 175");
		Assert.Equal("yes no ", script.clicked);
	}

	[Fact]
	public void FadingTextIsHandedToiTween() {
		Assert.Contains("iTween.FadeTo TapToPlay alpha=0.5 looptype=loop time=1", game.Run("wait 0.1"));
	}
}
