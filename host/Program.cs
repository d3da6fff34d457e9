// Starts the game in a console: `dotnet run --project host [-- --data DIR] [--ad] [--online]`.
// --data names the folder of the save file (persistentDataPath), --ad turns the inspector's
// Ad_Version on, --online makes the engine stand-in report a network.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int data = Array.IndexOf(args, "--data");
        if (Array.IndexOf(args, "--online") >= 0)
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        var host = new Host(data >= 0 ? args[data + 1] : "save", Array.IndexOf(args, "--ad") >= 0);
        Console.Write(host.Run("wait 1"));
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(host.Run(line));
        }
    }
}
