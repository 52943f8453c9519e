// The host program: runs the game from its first scene in a working directory of its own, reading
// one command a line from a script file or standard input.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		string script = null, dir = "run";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--dir" && i + 1 < args.Length) dir = args[++i];
			else script = Path.GetFullPath(args[i]);
		}
		Directory.CreateDirectory(dir);
		Directory.SetCurrentDirectory(dir);
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		Runner runner = new Runner(Console.Out);
		runner.Start();
		runner.Run(input);
		return 0;
	}
}
