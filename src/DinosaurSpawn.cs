/*
 * Keeps attackStart behind a static instance that Awake points at the latest DinosaurSpawn.
 */
using UnityEngine;

public class DinosaurSpawn : MonoBehaviour
{
		public static DinosaurSpawn instance;
		public bool attackStart;

		void Awake ()
		{
				instance = this;
		}
}
