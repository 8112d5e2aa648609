using System;
using UnityEngine;

// Starts at the title and runs the commands on standard input, one a line, until its end or QUIT.
Console.Write(Commands.start());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	try
	{
		Console.Write(Commands.run(line));
	}
	catch (Exception e)
	{
		Console.WriteLine(e.Message);
	}
}
