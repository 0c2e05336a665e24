using System;

/// <summary>
/// The start: loads Menu, then runs the commands read from standard input, one a line, until it
/// ends, printing what each answers.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Shell shell = new Shell ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.Write (shell.Run (line));
	}
}
