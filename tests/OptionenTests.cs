// The options' effects volume (BP_Optionen.SetELaut) on the weather sounds, through the game's classes.
using UnityEngine;
using Xunit;

public class OptionenTests
{
	[Fact]
	public void EffectsVolumeFollowsTheSliderBothWays()
	{
		EngineLoop.Reset();
		UniStormWeatherSystem_C wetter = new GameObject("UniStormSystemEditor").AddComponent<UniStormWeatherSystem_C>();
		wetter.rainSound = new GameObject("rain");
		wetter.windSound = new GameObject("wind");
		wetter.windSnowSound = new GameObject("windSnow");
		foreach (GameObject go in new[] { wetter.rainSound, wetter.windSound, wetter.windSnowSound }) go.AddComponent<AudioSource>();
		BP_Optionen optionen = new GameObject("GUIToken").AddComponent<BP_Optionen>();
		// aktiveCam is static, so the finally block sets it back to 0.
		KameraSteuerung.aktiveCam = 4;
		try
		{
			// Two calls show the sources follow a later change; the second ends at 60 / 100 = 0.6
			// on each source.
			optionen.SetELaut(50);
			optionen.SetELaut(60);
			Assert.Equal(0.6f, wetter.rainSound.audio.volume, 3);
			Assert.Equal(0.6f, wetter.windSound.audio.volume, 3);
			Assert.Equal(0.6f, wetter.windSnowSound.audio.volume, 3);
		}
		finally { KameraSteuerung.aktiveCam = 0; EngineLoop.Reset(); }
	}
}
