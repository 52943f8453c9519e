// The world around the flight in Flug: world shift and terrain, fauna, the weather's look, radio,
// screenshots and the door.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class FlugUmweltTests
{
	/// <summary>From the first start through the loading of Flug (9 s), then the lines.</summary>
	static string Flug(string dir, params string[] zeilen)
	{
		string[] hin = { "wait 5", "click OK", "wait 1", "click Start game", "wait 1", "click Profile 1", "wait 9" };
		return PlayerRun.Run(dir, hin.Concat(zeilen).ToArray());
	}

	/// <summary>The lines n times over.</summary>
	static string[] Mal(int n, params string[] zeilen) { return Enumerable.Repeat(zeilen, n).SelectMany(z => z).ToArray(); }

	/// <summary>The PDA's radio page: the fourth category.</summary>
	static readonly string[] ZumRadio = Mal(4, "axis NaviKat 1", "wait 0.1");

	[Fact]
	public void F9SavesNumberedScreenshots()
	{
		string dir = PlayerRun.NewDir();
		Flug(dir, "key f9", "wait 0.1", "key f9", "wait 0.1");
		Assert.Equal(new[] { "screen0001.png", "screen0002.png" }, Directory.GetFiles(Path.Combine(dir, "save")).Select(Path.GetFileName).OrderBy(n => n));
	}

	[Fact]
	public void TheRadioPlaysTheInspectorsChannelsAndTheOggFilesOfItsFolderAndKeepsTheChannel()
	{
		string dir = PlayerRun.NewDir();
		Directory.CreateDirectory(Path.Combine(dir, "radio"));
		foreach (string datei in new[] { "Trommeln.ogg", "Savanne.ogg", "liesmich.txt" }) File.WriteAllText(Path.Combine(dir, "radio", datei), "");
		// page 5, the own music, then each song's end (a clip of 1 s and 2 s after it)
		string[] seiten = Flug(dir, ZumRadio.Concat(new[] { "show" }).Concat(Mal(4, "axis NaviSeite 1", "wait 0.1")).Concat(Mal(4, "show", "wait 3")).ToArray()).Split("Radio_BG").Skip(1).ToArray();
		Assert.Contains("Label \"Station 1\"", seiten[0]);
		Assert.Contains("Label \"Sender 1 Lied", seiten[0]);
		string[] lieder = seiten.Skip(1).Select(s => Regex.Match(s, "Label \"([^\"]*)\" at 17,497").Groups[1].Value).ToArray();
		Assert.All(seiten.Skip(1), s => Assert.Contains("Label \"Own music\"", s));
		Assert.All(lieder, l => Assert.Contains(l, new[] { "Trommeln.ogg", "Savanne.ogg" }));
		Assert.All(lieder.Skip(1), (l, i) => Assert.NotEqual(lieder[i], l));

		Assert.Contains("Label \"Own music\"", Flug(dir, ZumRadio.Concat(new[] { "show" }).ToArray()));
	}
}
