/*
 * Keeps gamePaused behind a static instance that Awake points at the latest GameManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
		public static GameManager instance;
		public bool gamePaused;

		void Awake ()
		{
				instance = this;
		}
}
