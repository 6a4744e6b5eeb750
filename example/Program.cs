/*
 * Starts the engine, then reads console lines and passes each one to a static command handler. A
 * line must match a case exactly, with the same casing and no extra spaces. Any other line gets
 * the not-found message.
 */
using System;
namespace KEngine
{
    public class Program
    {
        public static void Main()
        {
            Engine.StartProgram();
            string line;
            // ReadLine returns null at end of input, so piped input ends the loop and Main
            // returns.
            while ((line = Console.ReadLine()) != null)
            {
                switch (line)
                {
                    case "info": InfoCommands.ShowInfo(); break;
                    case "update": PasAdvEp1UpdateInt.CheckVer(); break;
                    case "dead": Engine.deadPasha(); break;
                    case "dontdoit": Engine.DONTDOIT(); break;
                    case "die": Engine.PrintDie(); break;
                    case "critical": ErrorDialogs.ShowCriticalError(); break;
                    case "license ru": ErrorDialogs.ShowRussianLicenseError(); break;
                    case "license en": ErrorDialogs.ShowEnglishLicenseError(); break;
                    case "exit": InfoCommands.Exit(); break;
                    default: InfoCommands.ShowCommandNotFound(); break;
                }
            }
        }
    }
}
