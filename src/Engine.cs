/*
 * Writes fixed console messages, and StartProgram also stops the process when a required
 * executable is missing.
 */
using System;
using System.Collections.Generic;using System.IO;
using System.Windows;
namespace KEngine
{
    public class Engine
    {
        public static void StartProgram()
        {
            Console.WriteLine("KEngine initialized");
            // The path is relative, so it resolves against the current working directory; if the
            // file is missing, a timestamped line goes to log.txt and the process ends with exit
            // code 1.
            if (!File.Exists(Path.Combine("data", "Pasha's adventures episode 1.exe")))
            {
                // This overwrites log.txt on every failure.
                File.WriteAllText("log.txt", DateTime.Now.ToString() + " Critical error. File not found.");
                Environment.Exit(1);
            }
        }
        public static void deadPasha()
        {
            Console.WriteLine("dead");
        }
        public static void DONTDOIT()
        {
            Console.WriteLine("DON'T DO IT");
        }
        public static void PrintDie()
        {
            Console.WriteLine("NOOOOOOOOOOO");
        }


    }
}
