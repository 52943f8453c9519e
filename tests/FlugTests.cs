// The flight scene Flug, reached as the game does: setup screen, main menu, a profile slot.
using System.IO;
using Xunit;

public class FlugTests
{
	/// <summary>From the first start to the first frame of Flug.</summary>
	internal static readonly string[] ZumFlug = { "wait 5", "click OK", "wait 1", "click Start game", "wait 1", "click Profile 1" };

	internal static string Flug(string dir, params string[] zeilen)
	{
		string[] alle = new string[ZumFlug.Length + zeilen.Length];
		ZumFlug.CopyTo(alle, 0);
		zeilen.CopyTo(alle, ZumFlug.Length);
		return PlayerRun.Run(dir, alle);
	}

	[Fact]
	public void FlugLoadsItsScenesAndTheLoadingScreenGoes()
	{
		string output = Flug(PlayerRun.NewDir(), "wait 1", "show", "wait 8", "show");
		string[] teile = output.Split("Scene loaded: Flug");
		foreach (string szene in new[] { "AuslaufTerrain", "uniStormLevel", "terrain2" })
			Assert.Contains("Scene added: " + szene, teile[1]);
		Assert.DoesNotContain("Script error", output);
		string[] bilder = teile[1].Split("Label \"Loading...\"");
		Assert.Contains("Texture \"LadeSterne", bilder[0]);
		Assert.Equal(2, bilder.Length);
		Assert.Contains("Label \"First flight\"", bilder[1]);
	}
}
