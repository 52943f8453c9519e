// Stand-in for the Nuaj sky asset's orchestrator: it holds the time of day in hours, the weather
// blend (source preset, target preset and the balance between them) and the wind, which the
// game's NuajController sets and reads back. It draws no sky: UpdateTime keeps the clock within a
// day, and UpdatePreset has no sky to apply the blend to.
using UnityEngine;

public class NuajOrchestrator : MonoBehaviour
{
	public enum WEATHER_PRESETS { CLEAR, GLAMOUR, THICK_FOG, VALLEY_MIST, CLOUDY, HIGH_ALTITUDE_CLOUDS, SUMMER_CLOUDS, LIGHT_RAIN, STORM, STORMY }

	public float TimeOfDay = 12f;
	public WEATHER_PRESETS m_WeatherTypeSource;
	public WEATHER_PRESETS m_WeatherTypeTarget;
	public float m_WeatherBalance;
	public float WindForce;
	public float WindDirectionAngle;

	public void UpdateTime()
	{
		TimeOfDay = ((TimeOfDay % 24f) + 24f) % 24f;
	}

	public void UpdatePreset()
	{
	}
}
