/*
 * Holds the program's settings as static fields with built-in defaults and saves them to a
 * settings.ini file through an IniFile helper. ReadPreferences loads the file into the fields.
 * When the file does not exist yet, it calls WritePreferences instead, which creates it from the
 * current values. Only electionDate is read and written under a lock.
 */
using System;
using System.IO;

using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using BLSoft;

namespace dummyReader
{
    // Common Variables
    public class Globals
    {
      // MySQL variables
      public static string MySQLServer   = "localhost";      // MySQL server name
      public static string MySQLUserid   = "Updater";        // MySQL userid
      public static string MySQLPassword = "<password>";     // MySQL password
      public static string MySQLPort     = "3306";           // MySQL port number
      public static string DatabaseName  = "superticker";    // Database name

      // Flow settings
      public static string flowURL       = "localhost/chameleon";

      public static string contentGroup  = "Global";

      // Data settings
      public static string filename      = "arearesults.json";     // File to process

      /// <summary>
      /// Starts at the moment the class is first initialized, and is replaced when ReadPreferences
      /// loads an Election Date.
      /// </summary>
      private static DateTime _electionDate = DateTime.Now;
      public static DateTime electionDate
      {
          get { lock (locker) { return _electionDate; } }
          set { lock (locker) { _electionDate = value; } }
      }


      // Reader settings
      public static bool   enabled       = true;
      public static int    clockInterval = 2;

      // General variables
      public static string dataDir       = Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;
      /// <summary>
      /// Static field initializers run in textual order, so dataDir must stay above this line; if
      /// it were below, it would still be null here and the path would be just "\settings.ini".
      /// </summary>
      private static string settingsINI  = dataDir + @"\settings.ini";
      private static readonly object locker = new object();

      // Read settings from the ini file
      public static void ReadPreferences()
      {
          // On first run no file exists, so the defaults above are saved and the fields keep their
          // default values.
          if (!File.Exists(settingsINI))
          {
              WritePreferences();
          }
          else
          {
              IniFile ini = new IniFile(settingsINI);
              // Each call passes the field's current value as the default, which also picks the
              // overload matching the field's type.
              MySQLServer = ini.ReadValue("MySQL",    "Server",        MySQLServer);
              MySQLUserid = ini.ReadValue("MySQL",    "Userid",        MySQLUserid);
              MySQLPassword = ini.ReadValue("MySQL",  "Password",      MySQLPassword);
              MySQLPort = ini.ReadValue("MySQL",      "Port",          MySQLPort);
              DatabaseName = ini.ReadValue("MySQL",   "Database",      DatabaseName);

              flowURL      = ini.ReadValue("Flow",    "URL",           flowURL);
              contentGroup = ini.ReadValue("Flow",    "Content Group", contentGroup);

              clockInterval = ini.ReadValue("Datafeed","Read Interval",clockInterval);
              enabled     = ini.ReadValue("Datafeed",  "Enabled",        enabled);
              // Assigning through the property rather than the backing field keeps the update
              // under the lock.
              electionDate= ini.ReadValue("Datafeed",  "Election Date",  electionDate);
              filename    = ini.ReadValue("Datafeed",  "Filename",       filename);
          }
      }

      // Write settings to the ini file
      public static void WritePreferences()
      {
          // Uses the same sections and keys that ReadPreferences reads, so a key renamed here must
          // be renamed there too.
          IniFile ini = new IniFile(settingsINI);
          ini.WriteValue("MySQL",  "Server",      MySQLServer);
          ini.WriteValue("MySQL",  "Userid",      MySQLUserid);
          ini.WriteValue("MySQL",  "Password",    MySQLPassword);
          ini.WriteValue("MySQL",  "Port",        MySQLPort);
          ini.WriteValue("MySQL",  "Database",    DatabaseName);

          ini.WriteValue("Flow",   "URL",         flowURL);
          ini.WriteValue("Flow",   "Content Group",contentGroup);

          ini.WriteValue("Datafeed","Read Interval",clockInterval);
          ini.WriteValue("Datafeed","Enabled",    enabled);
          ini.WriteValue("Datafeed","Election Date",    electionDate);
          ini.WriteValue("Datafeed","Filename",   filename);

      }
    }
}
