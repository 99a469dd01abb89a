/*
 * Loads settings.xml through a ConfigurationManager, prints the run count, increments it and
 * exports it, so each start prints one more than the last.
 */
using System;
using ConfigurationTool.Config;

namespace Example
{
    public class Settings
    {
        public int Runs { get; set; }
    }

    static class Program
    {
        static void Main()
        {
            // settings.xml beside the program: loaded when it exists, written otherwise
            var manager = new ConfigurationManager<Settings>(new ConfigParams("settings.xml"));
            Console.WriteLine("Loaded: Runs = " + manager.Data.Runs);
            manager.Data.Runs++;
            manager.Export();
            Console.WriteLine("Saved: Runs = " + manager.Data.Runs);
        }
    }
}
