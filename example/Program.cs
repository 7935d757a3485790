using System;

// The start: builds the level, then runs the typed commands one a line and prints the screen after each.
Runner runner = new Runner(new Level());
Console.WriteLine("level:\n" + runner.Objects() + "\n" + Runner.Usage + "\n" + runner.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    string output = runner.Run(line);
    if (output != null) Console.WriteLine("> " + line.Trim() + "\n" + output);
}
