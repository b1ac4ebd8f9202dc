/*
 * Plays the menu and both game scenes through Host as the example program does, then checks
 * objects, PlayerPrefs and ads. xUnit builds a new Tests for each test, so the constructor resets
 * PlayerPrefs and timeScale, wires Program.Build and opens a fresh menu. Host frames of 1/60 s are
 * the only clock, so frame counts in the tests stand for seconds.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scenes as the host does, one at a time: the engine is static.
public class Tests
{
	MainUI menu;

	public Tests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Host.build = Program.Build;
		Open (0);
		menu = MainUI.instance;
	}

	static GameUI Open (int index)
	{
		Host.Load (index);
		Host.Frame ();
		return GameUI.instance;
	}

	static void Frames (int count)
	{
		for (; count > 0; count--)
			Host.Frame ();
	}

	static void Escape ()
	{
		Host.Press (KeyCode.Escape);
		Host.Frame ();
	}

	static int Scene ()
	{
		return SceneManager.GetActiveScene ().buildIndex;
	}

	static string Label (GameObject o)
	{
		// Reads the Text of the object's first child, where Program.Build puts the score label.
		return o.transform.GetChild (0).gameObject.GetComponent<Text> ().text;
	}

	[Fact]
	public void SoundIsOnByDefaultAndToggles ()
	{
		// Sound is expected on, with SC at 1, after the menu's first frame. Each click is expected
		// to flip SC, the button's alpha between 1 and 0.35, and the music volume between 1 and 0.
		Assert.Equal (1, PlayerPrefs.GetInt ("SC"));
		menu.SoundButtonClicked ();
		Assert.Equal (0, PlayerPrefs.GetInt ("SC"));
		Assert.Equal (0.35f, menu.soundButtonImage.color.a);
		Assert.Equal (0, menu.gameAudioSources [0].volume);
		menu.SoundButtonClicked ();
		Assert.Equal (1, menu.soundButtonImage.color.a);
		Assert.Equal (1, menu.gameAudioSources [0].volume);
	}

	[Fact]
	public void PlayLoadsTheSceneOnceTheBarHasFilled ()
	{
		menu.playButtonClicked (1);
		Assert.True (menu.loadingPanel.activeSelf);
		Escape ();
		Assert.False (menu.exitPanel.activeSelf);
		// Counting from the click, the Escape frame and 485 more keep scene 0, and 15 more reach
		// scene 1. The load therefore falls in frames 487 to 501, about 8.1 to 8.4 s.
		Frames (485);
		Assert.Equal (0, Scene ());
		Frames (15);
		Assert.Equal (1, Scene ());
	}

	[Fact]
	public void EscapeTogglesTheExitPanelButClosesMoreGamesFirst ()
	{
		Escape ();
		Assert.True (menu.exitPanel.activeSelf);
		Escape ();
		Assert.False (menu.exitPanel.activeSelf);
		menu.moreGamesButtonClicked ();
		Escape ();
		Assert.False (MoreGames.instance.panel.activeSelf);
		Assert.False (menu.exitPanel.activeSelf);
		menu.quiteGame ();
		Assert.True (Host.quit);
	}

	[Fact]
	public void MoreGamesShowsFromTheMenuAndTheGameOver ()
	{
		menu.moreGamesButtonClicked ();
		Assert.True (MoreGames.instance.panel.activeSelf);
		Open (1).moreGamesButtonClicked ();
		Assert.True (MoreGames.instance.panel.activeSelf);
	}

	[Fact]
	public void ClickSoundPlays ()
	{
		menu.makeButtonClickSound ();
		Assert.Same (menu.buttonClickSound, menu.canvasAudioSource.clip);
		Assert.True (menu.canvasAudioSource.isPlaying);
	}

	[Fact]
	public void MenuButtonsAnimateOneAfterTheOther ()
	{
		Animator more = menu.moreGamesButton.GetComponent<Animator> ();
		Assert.True (menu.soundButton.GetComponent<Animator> ().enabled);
		Assert.False (more.enabled);
		Frames (31);
		Assert.True (more.enabled);
	}

	[Fact]
	public void HomeShowsOneInterstitialUnlessAdsAreOffAndReplayRestarts ()
	{
		// With DHADS unset, going home is expected to leave OldHzap at 0 and no Heyzap
		// interstitial available. With DHADS at 1, an interstitial is expected to be available two
		// frames after the click.
		Open (1).homeButtonClick ();
		Frames (2);
		Assert.Equal (0, Scene ());
		Assert.Equal (0, PlayerPrefs.GetInt ("OldHzap"));
		Assert.False (HZInterstitialAd.IsAvailable ());
		PlayerPrefs.SetInt ("DHADS", 1);
		Open (1).homeButtonClick ();
		Frames (2);
		Assert.True (HZInterstitialAd.IsAvailable ());
		GameUI game = Open (2);
		game.increaseScore (5);
		game.replayButtonClick ();
		Host.Frame ();
		Assert.Equal (2, Scene ());
		Assert.Equal (0, GameUI.instance.score);
	}

	[Fact]
	public void AShotScores ()
	{
		GameUI game = Open (1);
		game.increaseScore (10);
		game.increaseScore (5);
		Assert.Equal ("15", game.scoreText.text);
		Assert.Contains (game.shootText.GetComponent<Text> ().text, game.shootSuccessText);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void AMissCostsALifeAndTheLastEndsTheHunt (int index)
	{
		GameUI game = Open (index);
		// A hit is expected to clear the flag without costing a life, while the first miss leaves
		// totalLifes at 2 and hides child 2 of lifeImages.
		game.hitted = true;
		game.checkGameOver ();
		Assert.False (game.hitted);
		game.checkGameOver ();
		Assert.Equal (2, game.totalLifes);
		Assert.Contains (game.shootText.GetComponent<Text> ().text, game.shootFailText);
		Assert.False (game.lifeImages.transform.GetChild (2).gameObject.activeSelf);
		Frames (14);
		Assert.False (game.shootText.activeSelf);
		// Two more misses use up the lives: the life images hide in both modes, but the game-over
		// panel is expected only in scene 1.
		game.checkGameOver ();
		game.checkGameOver ();
		Assert.False (game.lifeImages.activeSelf);
		Assert.Equal (index == 1, game.gameOverPanel.activeSelf);
	}

	[Fact]
	public void GameOverShowsTheScoreAgainstTheBest ()
	{
		// With 50 stored under HH, a score of 40 shows 40 against 50, and a later 60 raises the
		// best to 60. showGameOver is expected to restore timeScale to 1 and to use up the loaded
		// AdMob interstitial.
		PlayerPrefs.SetInt ("HH", 50);
		GameUI game = Open (1);
		game.totalHuntingScore = 40;
		Time.timeScale = 0;
		game.showGameOver ();
		Assert.Equal ("40", game.CurrentscoreText.text);
		Assert.Equal ("50", game.BestScoreText.text);
		Assert.False (GameAdds.instance.interstitial.IsLoaded ());
		Assert.False (game.gun.activeSelf || game.fireButton.activeSelf || game.zoomButton.activeSelf);
		Assert.Equal (1, Time.timeScale);
		game.totalHuntingScore = 60;
		game.showGameOver ();
		Assert.Equal ("60", game.BestScoreText.text);
		PlayerPrefs.SetInt ("DHADS", 1);
		game = Open (2);
		// Open's frame plus these 90 give about 91/60 = 1.52 s of running, expected to show as 1.
		// With DHADS at 1, the noaddsButton hides and the interstitial stays loaded.
		Frames (90);
		game.showGameOver ();
		Assert.Equal ("1", game.currentTime.text);
		Assert.Equal ("1", game.bestTime.text);
		Assert.False (game.noaddsButton.activeSelf);
		Assert.True (GameAdds.instance.interstitial.IsLoaded ());
	}

	[Fact]
	public void DeathBleedsThenEndsTheGame ()
	{
		GameUI game = Open (1);
		game.playerDead ();
		Assert.False (game.gun.activeSelf);
		Assert.True (game.blood.activeSelf);
		// About half a second after death, the splash and the camera Animator are expected on with
		// no game-over yet; 336 frames in all, about 5.6 s, bring up the panel.
		Frames (31);
		Assert.True (game.blood.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (game.fpsCamera.GetComponent<Animator> ().enabled);
		Assert.False (game.gameOverPanel.activeSelf);
		Frames (305);
		Assert.True (game.gameOverPanel.activeSelf);
	}

	[Fact]
	public void AFullDangerBarStartsTheAttackAndTheHelpOnce ()
	{
		// Both rounds share the PlayerPrefs of one test, so the help screen, the pause and
		// timeScale 0 are expected only on the first attack.
		for (int time = 0; time < 2; time++) {
			GameUI game = Open (1);
			game.increaseDangerBar ();
			game.increaseDangerBar ();
			game.increaseDangerBar ();
			Assert.Equal (0, game.dangerBar.fillAmount);
			Assert.True (DinosaurSpawn.instance.attackStart);
			Frames (121);
			Assert.Equal (time == 0, game.helpScreen.activeSelf);
			Assert.Equal (time == 0, GameManager.instance.gamePaused);
			Assert.Equal (time == 0 ? 0 : 1, Time.timeScale);
			game.helpScreenClosed ();
			Assert.Equal (1, Time.timeScale);
		}
	}

	[Fact]
	public void HuntingScoreAddsBothDinosaurs ()
	{
		GameUI game = Open (1);
		// A small dinosaur score of 5 is expected to show the danger icon and a large one of 20 to
		// hide it, with the label summing both to 25.
		game.increseSdinoScore (5);
		Assert.True (game.dangerIcon.activeSelf);
		game.increaseLdinoScore (20);
		Assert.Equal ("25", Label (game.sDinobutton));
		Assert.False (game.dangerIcon.activeSelf);
	}

	[Fact]
	public void RunningScorePlaysTheIcon ()
	{
		GameUI game = Open (2);
		game.RunningModeScore (3);
		game.RunningModeScore (4);
		Assert.Equal ("7", Label (game.rDinoIcon));
		Assert.True (game.rDinoIcon.GetComponent<Animation> ().isPlaying);
	}
}
