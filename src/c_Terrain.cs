using UnityEngine;

	/// <summary>
	/// Per tile: its object, Terrain, neighbours and whether it should show.
	/// </summary>
	public class c_Terrain
	{
		public GameObject obj;			//instanziiertes Terrain
		public Terrain dTerrain;		//Terrain
		public Terrain left;			//Terrain links
		public Terrain top;				//usw.
		public Terrain bottom;
		public Terrain right;
		/// <summary>
		/// Desired visibility, set by culling and applied in Set_Terrrain_Active.
		/// </summary>
		public bool zeigen = false;
	}
