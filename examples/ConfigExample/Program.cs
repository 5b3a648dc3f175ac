/*
 * Command-line tool that opens the config file named by the first argument and, when categories
 * and key words follow, appends one entry and saves it. It then prints every entry as categories
 * and key words separated by a bar.
 */
using System;
using DeployedSolution.Dal.Objects;
using DeployedSolution.Dal.Providers;

namespace ConfigExample
{
    /// <summary>
    /// Prints the entries of a config file, after adding one when categories and key words are
    /// given.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Two arguments would give categories without key words, so only one or three pass;
            // any other count prints usage and returns 1.
            if (args.Length != 1 && args.Length != 3)
            {
                Console.WriteLine("Usage: ConfigExample.exe FILE [CATEGORIES KEYWORDS]");
                return 1;
            }

            ConfigProvider provider = new ConfigProvider(args[0]);
            if (args.Length == 3)
            {
                ConfigEntity newEntry = provider.AddNew();
                newEntry.CategoryList = args[1];
                newEntry.KeyWords = args[2];
                provider.Save();
            }

            if (provider.Collection.Count == 0)
            {
                Console.WriteLine(args[0] + " holds no entries.");
            }
            foreach (ConfigEntity entry in provider.Collection)
            {
                Console.WriteLine(entry.CategoryList + " | " + entry.KeyWords);
            }
            return 0;
        }
    }
}
