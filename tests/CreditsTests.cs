// The credits (RollCredits), run in this test's own load context so that the drum can be looked at.
using System.IO;
using UnityEngine;
using Xunit;

public class CreditsTests
{
	[Fact]
	public void CreditsTurnTheirDrumAndEveryWayOutLeadsBackToTheMenu()
	{
		// The run works in a fresh directory from PlayerRun.NewDir, so the finally block must
		// restore this one and call EngineLoop.Reset even when a step throws.
		string vorher = Directory.GetCurrentDirectory();
		StringWriter output = new StringWriter();
		Runner runner = new Runner(output);
		Directory.SetCurrentDirectory(PlayerRun.NewDir());
		try
		{
			runner.Start();
			foreach (string line in new[] { "wait 5", "click OK", "wait 0.5", "click Credits", "wait 1", "show" }) runner.Execute(line);
			Transform trommel = GameObject.Find("Credits/TextObject").transform;
			Assert.Equal(10, trommel.childCount);
			Assert.Equal("Programming", GameObject.Find("head_Programming").GetComponent<TextMesh>().text);
			Assert.NotNull(GameObject.Find("img_logo").renderer.material.mainTexture);
			Quaternion drehung = trommel.rotation;
			runner.Execute("wait 1");
			// With precision 1 the angle is compared to one decimal place, so the drum must turn 6
			// degrees in the one second waited.
			Assert.Equal(6f, Quaternion.Angle(drehung, trommel.rotation), 1);

			// Each way out is followed by a show, which should list the menu, and then by opening
			// Credits again.
			foreach (string weg in new[] { "key escape", "key return", "button Action", "click Back" })
				foreach (string line in new[] { weg, "wait 0.5", "show", "click Credits", "wait 1" }) runner.Execute(line);
		}
		finally { Directory.SetCurrentDirectory(vorher); EngineLoop.Reset(); }
		// The first load plus four reloads gives five splits and so six parts; parts 1 to 4 each
		// end with the menu shown after leaving.
		string[] teile = output.ToString().Split("Scene loaded: Credits");
		Assert.Equal(6, teile.Length);
		Assert.Contains("Button \"Back\" at 338,472 125x39", teile[1]);
		for (int i = 1; i < 5; i++) Assert.Contains("Button \"Quit\"", teile[i]);
		Assert.DoesNotContain("No button", output.ToString());
	}
}
