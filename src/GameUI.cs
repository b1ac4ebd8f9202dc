/*
 * Runs the in-game HUD for the scenes at build index 1 and 2. It tracks score, lives and a danger
 * bar, shows random hit or miss messages, and ends a round by hiding the controls and filling the
 * game-over panel with the current and best results kept in PlayerPrefs. Awake publishes the
 * static instance that other scripts call into, and Start seeds the "HH", "HS" and "HL" keys so
 * later reads find a value. A round ends through checkGameOver when lives reach zero outside scene
 * 2, or through playerDead, which plays the blood and camera effects before showGameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
		public Text scoreDisplay;
		public Text scoreText;
		public int score;
		public Text highScoreText;
		/// <summary>
		/// Assigned in Awake so other scripts can reach the HUD through GameUI.instance before any
		/// Start runs.
		/// </summary>
		public static GameUI instance;
		public GameObject gameOverPanel;
		public GameObject gun;
	
		public GameObject lifeImages;
		public bool gameOver;
		public int totalLifes =3;
		public GameObject shootText;
		public string[] shootSuccessText;
		public string[] shootFailText;
		/// <summary>
		/// Raised elsewhere when a shot lands; checkGameOver clears it and, because it was set,
		/// takes no life for that shot.
		/// </summary>
		public bool hitted;
		public GameObject blood;
		public GameObject fireButton;
		public GameObject zoomButton;
		public GameObject zoomBackground;
		public Image dangerBar;
		public GameObject sDinobutton;
		public GameObject LDinobutton;
		public GameObject dangerIcon;
		public GameObject rDinoIcon;
		public int sScore;
		public int lScore;
		public int rScore;
		public int totalHuntingScore;
		public GameObject fpsCamera;
		public bool dinoAttacked;
		public GameObject helpScreen;
		/// <summary>
		/// Mirrors the "HL" key: 0 until the help window has been triggered once, then 1 for good.
		/// </summary>
		public int helpWindowStatus;
		public Text smallDinoScoreText;
		public Text largeDinoScoreText;
		public Text CurrentscoreText;
		public Text BestScoreText;
		public Text currentTime;
		public Text bestTime;
		public GameObject noaddsButton;

		void Awake ()
		{
				gameOver = false;
				instance = this;
		}
		void Start()
		{
			if(!PlayerPrefs.HasKey("HH"))
			{
				PlayerPrefs.SetInt("HH",0);
			}
			if(!PlayerPrefs.HasKey("HS"))
			{
				PlayerPrefs.SetInt("HS",0);
			}
			if(!PlayerPrefs.HasKey("HL"))
			{
				PlayerPrefs.SetInt("HL",0);
			}

			helpWindowStatus =	PlayerPrefs.GetInt("HL");
		}
		public void homeButtonClick ()
		{
			// Setting "OldHzap" to 1 before returning to scene 0 lets the Hzap component there
			// show one interstitial when one is available.
			PlayerPrefs.SetInt("OldHzap",1);
				SceneManager.LoadScene (0);
		}

		public void replayButtonClick ()
		{
				SceneManager.LoadScene (SceneManager.GetActiveScene ().name);		
		}

		public void increaseScore (int sc)
		{
				selectShootSuccessText ();
				score = score + sc;
				scoreText.text = score.ToString ();
		}


		public int checkHighScoreHunt (int sc)
		{
			// "HH" is only written when beaten: with 40 stored, 55 saves and returns 55, while 30
			// or 40 returns 40 unchanged.
			int highScore = PlayerPrefs.GetInt("HH");
			if(sc>highScore)
			{
			PlayerPrefs.SetInt("HH",sc);
				return sc;
			}
			return highScore;
		}
	
		public int checkHighScoreSurvive (int sc)
		{
			int highScore = PlayerPrefs.GetInt("HS");
			if(sc>highScore)
			{
				PlayerPrefs.SetInt("HS",sc);
				return sc;
			}
			return highScore;
		}
	
		public void loseLife ()
		{
				// The order matters: the miss text is picked, the life icons follow the new count,
				// and the text hides 0.2 s later.
				totalLifes--;
				selectShootFailText ();
				manageLifeImages();
				StartCoroutine (hideShootStatusText ());
		}

		public void showGameOver()
		{

			// A "DHADS" value of 0 means ads are still on, so an interstitial is shown; any other
			// value hides the no-ads offer instead.
			if(PlayerPrefs.GetInt("DHADS")==0)
			{
				GameAdds.instance.admobInterstitial();
			}
			else
			{
				noaddsButton.SetActive(false);
			}
			zoomButton.SetActive(false);
			zoomBackground.SetActive(false);
			fireButton.SetActive(false);
			gun.SetActive(false);
			// Time is restored because the help window may have left it frozen at 0.
			Time.timeScale = 1f;
			gameOver = true;
			gameOverPanel.SetActive(true);
			if(SceneManager.GetActiveScene().buildIndex ==1)
			{
				CurrentscoreText.text = totalHuntingScore.ToString();
				BestScoreText.text = checkHighScoreHunt(totalHuntingScore).ToString();
			}
			else	if(SceneManager.GetActiveScene().buildIndex ==2)
			{
				// Survival time is the float tm truncated, so 12.9 seconds is shown and stored as
				// 12.
				int time = (int)RunningDinosaurs.instance.tm;

				currentTime.text = time.ToString();
				bestTime.text = checkHighScoreSurvive(time).ToString();
			}

		}

		public void increseLife(int li)
		{
				totalLifes = totalLifes + li;
		}

		public void manageLifeImages ()
		{
				// lifeImages is expected to hold three child icons, one per life. A count of 0
				// hides the whole parent, and counts outside 0 to 3 match no case and leave the
				// icons as they were.
				switch (totalLifes) {
				case 0:
						lifeImages.SetActive (false);
						break;
				case 1:
						lifeImages.transform.GetChild (0).gameObject.SetActive (true);
						lifeImages.transform.GetChild (1).gameObject.SetActive (false);
						lifeImages.transform.GetChild (2).gameObject.SetActive (false);					
						break;
				case 2:
						lifeImages.transform.GetChild (0).gameObject.SetActive (true);
						lifeImages.transform.GetChild (1).gameObject.SetActive (true);
						lifeImages.transform.GetChild (2).gameObject.SetActive (false);	
						break;
				case 3:
						lifeImages.transform.GetChild (0).gameObject.SetActive (true);
						lifeImages.transform.GetChild (1).gameObject.SetActive (true);
						lifeImages.transform.GetChild (2).gameObject.SetActive (true);	
						break;
				}
		}

		public void selectShootSuccessText ()
		{ 
				shootText.SetActive (true);
				// Random.Range with int bounds excludes the upper bound, so any index from 0 to
				// Length-1 can be picked; an empty array has no valid index.
				shootText.GetComponent<Text> ().text = shootSuccessText [Random.Range (0, shootSuccessText.Length)];
		}

		public void selectShootFailText ()
		{
				shootText.SetActive (true);
				shootText.GetComponent<Text> ().text = shootFailText [Random.Range (0, shootFailText.Length)];
		}

		public void checkGameOver ()
		{
				if (hitted) {
						hitted = false;
				} else {
						loseLife ();
				}
				// In scene 2 reaching zero lives does not end the round here.
				if (totalLifes == 0) {
				if(SceneManager.GetActiveScene().buildIndex !=2)
					{
						showGameOver ();
					}
				}
		}

		IEnumerator hideShootStatusText ()
		{
				// WaitForSeconds runs on scaled time, so the text stays up while timeScale is 0.
				yield return new WaitForSeconds (0.2f);
				shootText.SetActive (false);
		}

		public void playerDead ()
		{
				StartCoroutine (playerblood ());

		}

		IEnumerator playerblood ()
		{
				zoomButton.SetActive (false);
				zoomBackground.SetActive (false);
				fireButton.SetActive (false);
				gun.SetActive (false);
				blood.SetActive (true);
				// Half a second after the first blood layer appears, its first child is shown and
				// the camera animation starts; the game-over panel follows 5 s later.
				yield return new WaitForSeconds (0.5f);	
				blood.transform.GetChild (0).gameObject.SetActive (true);	
				fpsCamera.GetComponent <Animator> ().enabled = true;
				yield return new WaitForSeconds (5f);
				showGameOver ();
				yield return 0;
		}

		public void increaseDangerBar ()
		{
				//increase the danger bar fille amount
				dangerBar.fillAmount = dangerBar.fillAmount + 0.33f;

				//check the danger bar is full or not

				if (dangerBar.fillAmount >= 0.98) {
						dangerBar.fillAmount = 0;
						// The help window opens only on the first fill ever, because "HL" is saved
						// as 1 right away.
						if (helpWindowStatus == 0) {
								StartCoroutine (showHelpWindow ());
								PlayerPrefs.SetInt ("HL", 1);
								helpWindowStatus = 1;

						}
						DinosaurSpawn.instance.attackStart = true;
				}
		}

		public void increseSdinoScore (int sc)
		{
				sScore = sScore + sc;
				totalHuntingScore = totalHuntingScore + sc;
				// Both hunting scorers write the combined total into the same label under
				// sDinobutton.
				sDinobutton.transform.GetChild (0).gameObject.GetComponent<Text> ().text = totalHuntingScore.ToString ();
		}

		public void increaseLdinoScore (int sc)
		{
				dangerIcon.SetActive (false);
				lScore = lScore + sc;
				totalHuntingScore = totalHuntingScore + sc;
				sDinobutton.transform.GetChild (0).gameObject.GetComponent<Text> ().text = totalHuntingScore.ToString ();
		}

		public void RunningModeScore (int sc)
		{
				// Running mode keeps its own rScore, separate from the hunting totals.
				rDinoIcon.GetComponent<Animation> ().Play ();
				rScore = rScore + sc;
				rDinoIcon.transform.GetChild (0).gameObject.GetComponent<Text> ().text = rScore.ToString ();
		}

		public void helpScreenClosed ()
		{
				GameManager.instance.gamePaused = false;
				helpScreen.SetActive (false);	
				// Undoes both halves of the pause set by showingHelpWindow.
				Time.timeScale = 1f;
		}

		IEnumerator showHelpWindow ()
		{
				yield return new WaitForSeconds (2f);
				showingHelpWindow ();
		}

		public void showingHelpWindow ()
		{
				GameManager.instance.gamePaused = true;
				// Freezing timeScale also halts scaled waits and physics until helpScreenClosed
				// resets it.
				Time.timeScale = 0f;
				helpScreen.SetActive (true);
		}
		public void moreGamesButtonClicked()
		{
			MoreGames.instance.ShowMoreGames();
		}
		
}
