using UnityEngine;

public class RunningDinosaurs : MonoBehaviour
{
		public static RunningDinosaurs instance;
		// The seconds survived in the running mode.
		public float tm;

		void Awake ()
		{
				instance = this;
		}
		void Update ()
		{
				tm = tm + Time.deltaTime;
		}
}
