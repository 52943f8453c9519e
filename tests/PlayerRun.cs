// Runs the Player on a script, as a fresh start of the program: the game's assemblies are loaded
// anew (so their static state starts afresh) and the working directory is the test's own.
using System;
using System.IO;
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
			if (n.Name == "UnityEngine" || n.Name == "Assembly-CSharp" || n.Name == "Player")
				return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, n.Name + ".dll"));
			return null;
		}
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
		string before = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		StringWriter output = new StringWriter();
		Fresh context = new Fresh();
		try
		{
			Type runner = context.LoadFromAssemblyName(new AssemblyName("Player")).GetType("Runner");
			object r = Activator.CreateInstance(runner, output);
			runner.GetMethod("Start").Invoke(r, null);
			runner.GetMethod("Run").Invoke(r, new object[] { new StringReader(string.Join("\n", lines)) });
		}
		finally
		{
			Directory.SetCurrentDirectory(before);
			context.Unload();
		}
		return output.ToString();
	}
}
