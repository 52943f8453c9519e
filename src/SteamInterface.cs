/*
 * Keeps this object and its mf value alive across scene loads.
 */
using UnityEngine;

	public class SteamInterface : MonoBehaviour {

		public int mf;

		void Start ()
		{
			GameObject.DontDestroyOnLoad(gameObject);
		}
	}
