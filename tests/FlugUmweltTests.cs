// The world around the flight in Flug: world shift and terrain, fauna, the weather's look, radio,
// screenshots and the door.
using System.IO;
using System.Linq;
using Xunit;

public class FlugUmweltTests
{
	/// <summary>From the first start through the loading of Flug (9 s), then the lines.</summary>
	static string Flug(string dir, params string[] zeilen)
	{
		string[] hin = { "wait 5", "click OK", "wait 1", "click Start game", "wait 1", "click Profile 1", "wait 9" };
		return PlayerRun.Run(dir, hin.Concat(zeilen).ToArray());
	}

	[Fact]
	public void F9SavesNumberedScreenshots()
	{
		string dir = PlayerRun.NewDir();
		Flug(dir, "key f9", "wait 0.1", "key f9", "wait 0.1");
		Assert.Equal(new[] { "screen0001.png", "screen0002.png" }, Directory.GetFiles(Path.Combine(dir, "save")).Select(Path.GetFileName).OrderBy(n => n));
	}
}
