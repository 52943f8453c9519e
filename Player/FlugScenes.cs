// The flight scene Flug and the scenes it adds: AuslaufTerrain, NuajLevel, uniStormLevel, terrain2.
using UnityEngine;

public static partial class Scenes
{
	static void Flug()
	{
	}

	static void AuslaufTerrain()
	{
	}

	static void NuajLevel()
	{
	}

	static void UniStormLevel()
	{
	}

	static void Terrain2()
	{
	}
}
