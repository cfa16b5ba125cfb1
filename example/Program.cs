using System;
using Example;

// Loads the scene, then runs one command a line from standard input (see Commands).
Scene.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    try
    {
        Commands.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
