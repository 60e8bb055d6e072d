/*
 * Checks the round trip between the static fields of Globals and settings.ini in its data folder.
 * Both tests delete that file first and share it and the fields, so each one sets every value it
 * asserts.
 */
using System;
using System.IO;
using dummyReader;
using Xunit;

namespace tests
{
    public class GlobalsTests
    {
      // Found as Globals finds it.
      private static readonly string ini = Globals.dataDir + @"\settings.ini";

      [Fact]
      public void ReadPreferencesSavesDefaultsThenLoadsEditedKeys()
      {
          // With no file present, the read has to save the defaults, and the next assert looks for
          // them.
          File.Delete(ini);
          Globals.ReadPreferences();
          Assert.Contains("Server=" + Globals.MySQLServer, File.ReadAllText(ini));

          File.WriteAllText(ini, "[MySQL]\nServer=db.local\n[Datafeed]\nRead Interval=7\nEnabled=False\nElection Date=2026-11-03 20:00\n");
          Globals.ReadPreferences();
          Assert.Equal("db.local", Globals.MySQLServer);
          Assert.Equal(7, Globals.clockInterval);
          Assert.False(Globals.enabled);
          Assert.Equal(new DateTime(2026, 11, 3, 20, 0, 0), Globals.electionDate);

          // The unparsable interval leaves 7, the value loaded just before, rather than a fixed
          // default.
          File.WriteAllText(ini, "[Datafeed]\nRead Interval=soon\n");
          Globals.ReadPreferences();
          Assert.Equal(7, Globals.clockInterval);
      }

      [Fact]
      public void WritePreferencesSavesEachKeyOnceForTheNextRead()
      {
          File.Delete(ini);
          DateTime date = new DateTime(2027, 5, 6, 7, 8, 9);
          Globals.filename = "results.json";
          Globals.clockInterval = 9;
          Globals.enabled = true;
          Globals.electionDate = date;
          Globals.WritePreferences();
          // A second write has to replace lines rather than add them, so the count stays at 14.
          Globals.WritePreferences();
          Assert.Equal(14, File.ReadAllLines(ini).Length);

          // Cleared so the asserts below can pass only through values read back from the file.
          Globals.filename = "";
          Globals.clockInterval = 0;
          Globals.enabled = false;
          Globals.electionDate = DateTime.MinValue;
          Globals.ReadPreferences();
          Assert.Equal("results.json", Globals.filename);
          Assert.Equal(9, Globals.clockInterval);
          Assert.True(Globals.enabled);
          Assert.Equal(date, Globals.electionDate);
      }
    }
}
