// Runs the Player on a script, as a fresh start of the program: the game's assemblies are loaded
// anew (so their static state starts afresh) and the working directory is the test's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class PlayerRun
{
	class Fresh : AssemblyLoadContext
	{
		public Fresh() : base(true) { }
		protected override Assembly Load(AssemblyName n)
		{
			if (n.Name == "UnityEngine" || n.Name == "Assembly-CSharp" || n.Name == "Player" || n.Name == "Tests")
				return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, n.Name + ".dll"));
			return null;
		}
	}

	/// <summary>From the first start through the setup screen and the main menu to a pick of profile 1, which loads Flug.</summary>
	public static readonly string[] ZumFlug = { "wait 5", "click OK", "wait 1", "click Start game", "wait 1", "click Profile 1" };

	/// <summary>Runs to Flug, waits out its loading (9 s) and runs the lines; a line may hold several, split at \n.</summary>
	public static string Flug(string dir, params string[] zeilen) { return Flug(dir, null, zeilen); }

	/// <summary>As Flug, then the test's look at the game's objects (see Run).</summary>
	public static string Flug(string dir, Func<string> blick, params string[] zeilen)
	{
		return Run(dir, ausgabe => ZumFlug.Concat(new[] { "wait 9" }).Concat(zeilen).SelectMany(z => z.Split('\n')), blick);
	}

	/// <summary>A new, empty working directory.</summary>
	public static string NewDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "spiel-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>Starts the Player in dir, runs the script's lines and returns all it printed.</summary>
	public static string Run(string dir, params string[] lines)
	{
		return Run(dir, ausgabe => lines);
	}

	/// <summary>The lines of a script, taken one by one as the Player reads them.</summary>
	class Zeilen : TextReader
	{
		readonly IEnumerator<string> m_Zeilen;
		public Zeilen(IEnumerable<string> zeilen) { m_Zeilen = zeilen.GetEnumerator(); }
		public override string ReadLine() { return m_Zeilen.MoveNext() ? m_Zeilen.Current : null; }
	}

	/// <summary>
	/// Starts the Player in dir and runs the lines the script gives; the script is handed what was
	/// printed so far, so it can take its next lines by what the game showed. Then blick, a static
	/// method of the tests, looks at the game's objects as the run left them (run in the run's own
	/// copy of the assemblies); what it returns is the output's last line.
	/// </summary>
	public static string Run(string dir, Func<Func<string>, IEnumerable<string>> skript, Func<string> blick = null)
	{
		string before = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		StringWriter output = new StringWriter();
		Fresh context = new Fresh();
		try
		{
			Type runner = context.LoadFromAssemblyName(new AssemblyName("Player")).GetType("Runner");
			object r = Activator.CreateInstance(runner, output);
			runner.GetMethod("Start").Invoke(r, null);
			runner.GetMethod("Run").Invoke(r, new object[] { new Zeilen(skript(() => output.ToString())) });
			if (blick != null)
				output.WriteLine(context.LoadFromAssemblyName(typeof(PlayerRun).Assembly.GetName()).GetType(blick.Method.DeclaringType.FullName)
					.GetMethod(blick.Method.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null));
		}
		finally
		{
			Directory.SetCurrentDirectory(before);
			context.Unload();
		}
		return output.ToString();
	}
}
