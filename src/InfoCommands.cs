/*
 * Console commands for exiting with code 0, printing fixed version banners, and reporting an
 * unknown command in red.
 */
using System;
using System.ComponentModel.Design;




namespace KEngine
{
    public class InfoCommands
    {
        public static void Exit()
        {
            Environment.Exit(0);
        }
        public static void ShowInfo()
        {
            Console.WriteLine("NORTHWIND STUDIO");
            Console.WriteLine("Welcome to the PC Info! V 1.0.0");
            Console.WriteLine("KEngine V 1.0.0");
        }
        public static void ShowCommandNotFound()
        {
            // Saving the current colour and restoring it afterwards stops later console output
            // from staying red.
            ConsoleColor previous = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("ERROR: Command not found");
            Console.ForegroundColor = previous;
        }


    }
}
