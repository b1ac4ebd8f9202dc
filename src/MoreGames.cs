/*
 * Shows a panel on request and hides it again when Escape goes down while it is shown; Awake
 * publishes the latest MoreGames as instance.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour
{
		public static MoreGames instance;
		public bool MoreGamesShown;
		public GameObject panel;

		void Awake ()
		{
				instance = this;
		}
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape) && MoreGamesShown) {
						panel.SetActive (false);
						MoreGamesShown = false;
				}
		}

		public void ShowMoreGames ()
		{
				panel.SetActive (true);
				MoreGamesShown = true;
		}
}
