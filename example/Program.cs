using System;
using System.IO;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string save = args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "save");
            Game.Boot(save);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Game.Run(line)) { break; }
            }
        }
    }
}
