/*
 * Declares the enums for the relief terrain setup: color channels, level-of-detail modes, editor
 * menu and settings sections, and shader LOD levels.
 */
using UnityEngine;

public enum ColorChannels {
	R,
	G,
	B,
	A
}
public enum RTPLodLevel {
  POM_SoftShadows,
  POM_HardShadows, 
  POM_NoShadows,
  PM,
  SIMPLE
}
public enum ReliefTerrainMenuItems {
  Details,
  Control,
  CombinedTextures,
  GeneralSettings
}
public enum ReliefTerrainDerivedTexturesItems {
  Atlasing,
	Heightmaps,
	Bumpmaps,
	Globalnormal
}
public enum ReliefTerrainSettingsItems {
	MainSettings,
	UVblend,
	GlobalColor,
	GlobalNormal,
	Superdetail,
	POMSettings,
	VerticalTex,
	Snow,
  Water,
	Reflections
}
public enum ReliefTerrainControlTexturesItems {
	Compose,
	Acquire,
	Controlmaps,
}
/// <summary>
/// Only this enum gives explicit values, so POM to CLASSIC stay 0 to 3 even if members are
/// reordered.
/// </summary>
public enum TerrainShaderLod {
  POM = 0,
  PM = 1,
  SIMPLE = 2,
  CLASSIC = 3
}
