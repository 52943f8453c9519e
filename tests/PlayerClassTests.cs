// PlayerClass, the profile: saved and read back, the money rules, time and weather handed to the sky,
// and the forecast it keeps, within its mood's band.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerClassTests : IDisposable
{
	/// <summary>
	/// The working directory at construction, restored by Dispose once the test has run in its own
	/// directory.
	/// </summary>
	readonly string before = Directory.GetCurrentDirectory();

	public PlayerClassTests()
	{
		// Each test starts in a new, empty directory, so a profile saved by one test is never
		// found by another.
		EngineLoop.Reset();
		EngineLoop.SceneBuilder = null;
		Directory.SetCurrentDirectory(PlayerRun.NewDir());
	}

	public void Dispose() { Directory.SetCurrentDirectory(before); }

	/// <summary>
	/// Two calls with the same slot read the same saved profile, which is how the save test checks
	/// persistence.
	/// </summary>
	static PlayerClass Profil(int slot)
	{
		PlayerClass p = new GameObject("PlayerObject_" + slot).AddComponent<PlayerClass>();
		p.initPlayerData(slot);
		return p;
	}

	[Fact]
	public void AProfileIsSavedAndReadBackByANewPlayerClass()
	{
		PlayerClass a = Profil(2);
		// A slot that has never been written reads as an empty file.
		Assert.True(a.istLeerdatei());
		a.addMoney(1500);
		a.setBesitz(1);
		a.setFarbe(1, 3);
		a.setMotorzustand(1, 40);
		a.setBremsentufe(1, 2);
		a.setAktuelleMission(17, true);
		a.setUhrzeit(14, 30, true);

		// A second PlayerClass on slot 2 has nothing of its own, so every value it shows must come
		// from what a saved.
		PlayerClass b = Profil(2);
		Assert.False(b.istLeerdatei());
		Assert.Equal(a.getGeld(), b.getGeld());
		Assert.True(b.getImBesitz(1));
		Assert.Equal(3, b.getFarbe(1));
		Assert.Equal(40, b.getMotorzustand(1));
		Assert.Equal(2, b.getBremsenstufe(1));
		Assert.Equal(17, b.getAktuelleMission());
		Assert.Equal("14:30", b.getUhrzeitString());
		Assert.Equal(a.getProfilInfo(), b.getProfilInfo());
		// Slot 1 stays empty, so saving touches only the slot it belongs to.
		Assert.True(Profil(1).istLeerdatei());

		b.resetPlayerData();
		// After the reset, slot 2 holds the same money as slot 3, which was never used, so the
		// reset restores the starting amount.
		Assert.Equal(Profil(3).getGeld(), Profil(2).getGeld());
	}

	[Fact]
	public void MoneyIsPaidInFullOrAllThereIsIsTaken()
	{
		PlayerClass p = Profil(0);
		int geld = p.getGeld();
		// The check passes at exactly the balance and fails one unit above it.
		Assert.True(p.checkMoney(geld));
		Assert.False(p.checkMoney(geld + 1));
		// substractMoney returns false when it can pay in full and takes the whole amount, here
		// 1000.
		Assert.False(p.substractMoney(1000));
		Assert.Equal(geld - 1000, p.getGeld());
		// With geld - 1000 left, asking for geld is more than there is, so the balance drops to 0
		// and the call returns true.
		Assert.True(p.substractMoney(geld));
		Assert.Equal(0, p.getGeld());
	}

	[Fact]
	public void TimeAndWeatherReachTheChosenSkyController()
	{
		PlayerClass p = Profil(0);
		// The slot suffix that Profil gave the object is dropped before any sky or weather object
		// is made.
		p.gameObject.name = "PlayerObject";
		p.initWetterSystem(1);
		// UniStorm's scene comes later, as uniStormLevel does.
		GameObject editor = new GameObject("UniStormSystemEditor");
		editor.transform.parent = new GameObject("UniStormSystem").transform;
		UniStormWeatherSystem_C uniStorm = editor.AddComponent<UniStormWeatherSystem_C>();
		editor.AddComponent<UnistormController>().uniCam = new GameObject("UniStormCamera").transform;
		// After one frame the sky controller holds the profile's hour.
		EngineLoop.Frame();
		Assert.Equal(p.getStunden(), uniStorm.hourCounter);

		// Setting the time passes the hour on at once, without another frame.
		p.setUhrzeit(15, 0, true);
		Assert.Equal(15, uniStorm.hourCounter);
		int[] wetter = new int[20], temperatur = new int[20];
		wetter[0] = (int)BuschEnums.Wetter.storm;
		// The forecast has 20 slots, and a storm in slot 0 sets the sky's forecaster to 3.
		p.updateWetter(wetter, temperatur);
		Assert.Equal(3, uniStorm.weatherForecaster);
	}

	[Fact]
	public void TheForecastWalksBackIntoItsMoodsBandFromItsStartAndAfterAMoodChange()
	{
		PlayerClass p = Profil(0);
		p.gameObject.name = "PlayerObject";
		WetterControllerClass wetter = new GameObject("Wetter").AddComponent<WetterControllerClass>();
		wetter.initWetter();
		// Many rounds cover the random start points of both moods.
		for (int i = 0; i < 200; i++)
		{
			// bad weather may start at cloudy (4) and only climbs from there; normal may start at
			// lightRain (7) and only comes down
			wetter.recalculateWeather((int)BuschEnums.Wetterstimmung.schlecht);
			for (int s = 0; s < 20; s++) Assert.InRange(p.getWetter(s), 4, 9);
			wetter.recalculateWeather((int)BuschEnums.Wetterstimmung.normal);
			for (int s = 0; s < 20; s++) Assert.InRange(p.getWetter(s), 3, 7);
		}
		// from bad weather, good weather steps down into its band and stays there
		wetter.recalculateWeather((int)BuschEnums.Wetterstimmung.schlecht);
		wetter.setWetterstimmung(BuschEnums.Wetterstimmung.gut, false);
		// Forty steps are enough for the forecast to walk from the bad band down into the good
		// one.
		for (int i = 0; i < 40; i++) wetter.changeWetter();
		for (int s = 0; s < 20; s++) Assert.InRange(p.getWetter(s), 0, 3);
	}
}
