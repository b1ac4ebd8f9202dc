/*
 * Runs the main menu. On first launch it seeds "DHADS" to 0 and "SC" to 1, then applies the stored
 * sound setting to the menu's audio sources and button tint, and starts the button animations 0.5
 * s apart. Escape toggles the exit panel unless a scene load has begun or the more-games view is
 * shown. playButtonClicked starts a coroutine that fills a progress bar frame by frame and then
 * loads the chosen build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainUI : MonoBehaviour
{

		public Image soundButtonImage;
		public AudioSource[] gameAudioSources;
		public GameObject exitPanel;
		public GameObject errorPanel;
		public bool morebuttonClicked;
		public static MainUI instance;
		public AudioSource canvasAudioSource;
		public AudioClip buttonClickSound;
		public GameObject soundButton;
		public GameObject moreGamesButton;
		public GameObject loadingPanel;
		public Image loadfillArea;
		public float loadingSpeed = 1f;
		public bool loading;

		void Start ()
		{
				if (!PlayerPrefs.HasKey ("DHADS")) {
						PlayerPrefs.SetInt ("DHADS", 0);
				}
				instance = this;
				if (!PlayerPrefs.HasKey ("SC")) {
						PlayerPrefs.SetInt ("SC", 1);
				}

				int currentSoundValue = PlayerPrefs.GetInt ("SC");
				manageSoundImage (currentSoundValue);
				StartCoroutine (startButtonsAnimation ());

		}
		void Update ()
		{
				// Once loading is set by loadingScene it is never cleared in this menu, so Escape
				// is ignored for the rest of the load.
				if (Input.GetKeyDown (KeyCode.Escape) && !loading) {
						if (exitPanel.activeInHierarchy) {
								exitPanel.SetActive (false);
						} else if (!exitPanel.activeInHierarchy && !MoreGames.instance.MoreGamesShown) {
								exitPanel.SetActive (true);
						}
				}
		}

		public void playButtonClicked (int index)
		{ 
				StartCoroutine (loadingScene (index));
		}

		public void SoundButtonClicked ()
		{ 
				int currentSoundValue = PlayerPrefs.GetInt ("SC");
				if (currentSoundValue == 1) {
						PlayerPrefs.SetInt ("SC", 0);
						manageSoundImage (0);

				} else {

						PlayerPrefs.SetInt ("SC", 1);
						manageSoundImage (1);
				}

		}

		public void manageSoundImage (int status)
		{ 
				// Only a status of 1 gives full tint and volume; any other value dims the button
				// to 0.35 alpha and mutes every listed source.
				if (status == 1) {
						soundButtonImage.color = new Color (1, 1, 1, 1);
						for (int i=0; i<gameAudioSources.Length; i++) {
								gameAudioSources [i].volume = 1;
						}

				} else {
						soundButtonImage.color = new Color (1, 1, 1, 0.35f);
						for (int i=0; i<gameAudioSources.Length; i++) {
								gameAudioSources [i].volume = 0;
						}
				}
		}

		public void quiteGame ()
		{
			Application.Quit();
		}
    	public void moreGamesButtonClicked()
	    {
		    MoreGames.instance.ShowMoreGames();
	    }

		public void makeButtonClickSound ()
		{
				canvasAudioSource.clip = buttonClickSound;
				canvasAudioSource.Play ();
		}

		IEnumerator startButtonsAnimation ()
		{
				soundButton.GetComponent<Animator> ().enabled = true;
				yield return new WaitForSeconds (0.5f);
				moreGamesButton.GetComponent<Animator> ().enabled = true;
		}
	    IEnumerator loadingScene(int index)
	    {
		    loadingPanel.SetActive(true);
		    loading= true;
		    bool start = true;
		    while (start)
		    {
			    // The bar grows by 0.002 times loadingSpeed each frame, so from empty at speed 1
			    // it needs about 495 frames to reach 0.99; it only finishes with a positive
			    // loadingSpeed.
			    loadfillArea.fillAmount = loadfillArea.fillAmount + 0.002f*loadingSpeed;
			    if (loadfillArea.fillAmount >= 0.99f)
			    {
				    SceneManager.LoadScene(index);
				    start=false;
			    }
			    yield return 0;
		    }
		
	    }
}
