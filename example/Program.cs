// The host's part, which Unity's player does in the game: it builds the three scenes in code, as
// their scene files would, loads scene 0 and plays it from typed commands, one a line:
//   TYPE.METHOD [INT]  calls a public method of the active scene's TYPE behaviour, then runs a frame
//   key Escape         presses Escape for the next frame, and runs it
//   wait SECONDS       runs SECONDS x 60 frames
//   show               prints the active scene and its active objects
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		// Load calls build to create the scene's objects, so build has to be set before the first
		// Load; a null build makes Load throw.
		Host.build = Build;
		Host.Load (0);
		// One frame runs before the first command is read, so scene 0's behaviours have had Start
		// and one Update by the time a command reaches them.
		Host.Frame ();
		string line;
		// The loop ends at the end of input, or once a frame has set Host.quit through
		// Application.Quit; quit is checked only before the next line is read.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ');
			try {
				if (line == "show") {
					Show ();
				} else if (line == "key Escape") {
					Host.Press (KeyCode.Escape);
					Host.Frame ();
				} else if (words [0] == "wait" && words.Length == 2) {
					// The seconds are scaled and truncated to whole frames: wait 0.5 runs 30
					// frames, while wait 0.01 gives 0.6 and runs none, as does a negative value.
					for (int i = (int)(float.Parse (words [1]) * 60); i > 0; i--)
						Host.Frame ();
				} else if (!Call (words)) {
					Console.WriteLine ("unknown command: " + line);
				}
			} catch (Exception e) {
				// Invoke wraps an exception thrown by the called method in a
				// TargetInvocationException, so the inner message is printed; a failing line is
				// skipped and the loop reads on.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
		if (Host.quit)
			Console.WriteLine ("quit");
	}

	/// <summary>
	/// Takes the first behaviour, in the order they were added, whose type name is TYPE and whose
	/// public METHOD has as many parameters as words follow. It gives false for a malformed command
	/// or when no behaviour matches.
	/// </summary>
	static bool Call (string[] words)
	{
		string[] name = words [0].Split ('.');
		if (name.Length != 2 || words.Length > 2)
			return false;
		foreach (MonoBehaviour behaviour in Host.behaviours) {
			MethodInfo method = behaviour.GetType ().GetMethod (name [1]);
			if (behaviour.GetType ().Name == name [0] && method != null && method.GetParameters ().Length == words.Length - 1) {
				// The single argument is always parsed as an int: GameUI.increaseScore 10 becomes
				// increaseScore (10), followed by one frame that also performs any scene load the
				// method asked for.
				method.Invoke (behaviour, words.Length == 2 ? new object[] { int.Parse (words [1]) } : null);
				Host.Frame ();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Lists only objects active in the hierarchy, so a child of an inactive panel stays hidden
	/// even while its own flag is on.
	/// </summary>
	static void Show ()
	{
		Scene scene = SceneManager.GetActiveScene ();
		Console.WriteLine ("active scene " + scene.buildIndex + " " + scene.name);
		foreach (GameObject o in Host.objects) {
			if (!o.activeInHierarchy)
				continue;
			string line = "  " + o.name;
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			AudioSource audio = o.GetComponent<AudioSource> ();
			Animator animator = o.GetComponent<Animator> ();
			Animation animation = o.GetComponent<Animation> ();
			if (text != null)
				line += " text '" + text.text + "'";
			if (image != null)
				line += " fill " + image.fillAmount + " alpha " + image.color.a;
			if (audio != null)
				line += " volume " + audio.volume + (audio.isPlaying ? " playing " + audio.clip.name : "");
			if (animator != null && animator.enabled)
				line += " animator on";
			if (animation != null && animation.isPlaying)
				line += " animation played";
			Console.WriteLine (line);
		}
	}

	// Builds scene index of the build, as its scene file would.
	public static void Build (int index)
	{
		Console.WriteLine ("scene " + index + " " + Host.sceneNames [index]);
		// Index 0 builds the menu; every other index builds the game UI, with 1 adding
		// DinosaurSpawn and any other index adding RunningDinosaurs.
		if (index == 0) {
			// AddComponent runs Awake at once, before the fields below are assigned; the fields
			// are in place by the first Frame, where Start and Update run.
			MainUI menu = New ("MainUI").AddComponent<MainUI> ();
			menu.soundButton = New ("soundButton");
			menu.soundButtonImage = menu.soundButton.AddComponent<Image> ();
			menu.soundButton.AddComponent<Animator> ().enabled = false;
			menu.moreGamesButton = New ("moreGamesButton");
			menu.moreGamesButton.AddComponent<Animator> ().enabled = false;
			menu.gameAudioSources = new AudioSource[] { New ("music").AddComponent<AudioSource> () };
			menu.canvasAudioSource = New ("canvasAudio").AddComponent<AudioSource> ();
			menu.buttonClickSound = new AudioClip { name = "click" };
			menu.exitPanel = New ("exitPanel", null, false);
			menu.loadingPanel = New ("loadingPanel", null, false);
			menu.loadfillArea = New ("loadfillArea", menu.loadingPanel).AddComponent<Image> ();
			menu.loadfillArea.fillAmount = 0;
		} else {
			GameUI game = New ("GameUI").AddComponent<GameUI> ();
			game.scoreText = Label ("scoreText");
			game.gameOverPanel = New ("gameOverPanel", null, false);
			game.CurrentscoreText = Label ("CurrentscoreText", game.gameOverPanel);
			game.BestScoreText = Label ("BestScoreText", game.gameOverPanel);
			game.currentTime = Label ("currentTime", game.gameOverPanel);
			game.bestTime = Label ("bestTime", game.gameOverPanel);
			game.noaddsButton = New ("noaddsButton", game.gameOverPanel);
			game.gun = New ("gun");
			game.fireButton = New ("fireButton");
			game.zoomButton = New ("zoomButton");
			game.zoomBackground = New ("zoomBackground");
			game.lifeImages = New ("lifeImages");
			// The three life images become children 0 to 2 of lifeImages, in order; the tests read
			// child 2.
			for (int i = 1; i <= 3; i++)
				New ("life" + i, game.lifeImages).AddComponent<Image> ();
			game.shootText = New ("shootText", null, false);
			game.shootText.AddComponent<Text> ();
			game.shootSuccessText = new string[] { "Nice shot!", "Great hit!" };
			game.shootFailText = new string[] { "Missed!", "Try again!" };
			game.blood = New ("blood", null, false);
			New ("bloodSplash", game.blood, false);
			game.fpsCamera = New ("fpsCamera");
			game.fpsCamera.AddComponent<Animator> ().enabled = false;
			game.dangerBar = New ("dangerBar").AddComponent<Image> ();
			game.dangerBar.fillAmount = 0;
			game.dangerIcon = New ("dangerIcon");
			game.sDinobutton = New ("sDinobutton");
			// The score labels are child 0 of their parent, which is where Tests.Label reads them.
			Label ("sDinoScore", game.sDinobutton);
			game.rDinoIcon = New ("rDinoIcon");
			game.rDinoIcon.AddComponent<Animation> ();
			Label ("rDinoScore", game.rDinoIcon);
			game.helpScreen = New ("helpScreen", null, false);
			New ("GameManager").AddComponent<GameManager> ();
			if (index == 1)
				New ("DinosaurSpawn").AddComponent<DinosaurSpawn> ();
			else
				New ("RunningDinosaurs").AddComponent<RunningDinosaurs> ();
			New ("GameAdds").AddComponent<GameAdds> ();
		}
		// Each scene gets a MoreGames with an inactive panel; only scene 0 gets Hzap.
		New ("MoreGames").AddComponent<MoreGames> ().panel = New ("moreGamesPanel", null, false);
		if (index == 0)
			New ("Hzap").AddComponent<Hzap> ();
	}

	static GameObject New (string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.SetParent (parent.transform);
		o.SetActive (active);
		return o;
	}

	static Text Label (string name, GameObject parent = null)
	{
		return New (name, parent).AddComponent<Text> ();
	}
}
