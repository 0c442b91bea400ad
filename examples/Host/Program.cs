// The start: the menu scene, then one command a line from standard input (see README.md).
using System;

public static class Program
{
    public static void Main()
    {
        GameHost host = new GameHost();
        host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line))
        {
        }
    }
}
