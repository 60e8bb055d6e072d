/*
 * Reads the settings into the static fields of Globals, echoes each one to the console, then saves
 * them. The read has to come first so that the printed values are the ones from the file.
 */
using System;
using dummyReader;

namespace example
{
    // Loads the settings, prints them, and saves them again.
    class Program
    {
      static void Main()
      {
          Globals.ReadPreferences();
          Console.WriteLine("Folder: " + Globals.dataDir);
          Console.WriteLine("Server: " + Globals.MySQLServer);
          Console.WriteLine("Userid: " + Globals.MySQLUserid);
          Console.WriteLine("Password: " + Globals.MySQLPassword);
          Console.WriteLine("Port: " + Globals.MySQLPort);
          Console.WriteLine("Database: " + Globals.DatabaseName);
          Console.WriteLine("URL: " + Globals.flowURL);
          Console.WriteLine("Content Group: " + Globals.contentGroup);
          Console.WriteLine("Read Interval: " + Globals.clockInterval);
          Console.WriteLine("Enabled: " + Globals.enabled);
          Console.WriteLine("Election Date: " + Globals.electionDate);
          Console.WriteLine("Filename: " + Globals.filename);
          // Runs after the printing, so the file ends up holding the values just shown.
          Globals.WritePreferences();
      }
    }
}
