using System;
using System.Collections.Generic;
using System.IO;

namespace BLSoft
{
    // Reads and writes "key=value" lines under "[section]" headers of one ini file.
    public class IniFile
    {
      private string path;

      public IniFile(string path)
      {
          this.path = path;
      }

      // Each read returns def where the file, the section or the key is missing, or the value does not parse.
      public string ReadValue(string section, string key, string def)
      {
          List<string> lines = Lines();
          int i = Find(lines, section, key);
          return i < 0 ? def : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
      }

      public int ReadValue(string section, string key, int def)
      {
          int value;
          return int.TryParse(ReadValue(section, key, ""), out value) ? value : def;
      }

      public bool ReadValue(string section, string key, bool def)
      {
          bool value;
          return bool.TryParse(ReadValue(section, key, ""), out value) ? value : def;
      }

      public DateTime ReadValue(string section, string key, DateTime def)
      {
          DateTime value;
          return DateTime.TryParse(ReadValue(section, key, ""), out value) ? value : def;
      }

      // Replaces the key's line, else adds it to the end of its section, else adds the section.
      public void WriteValue(string section, string key, string value)
      {
          List<string> lines = Lines();
          string line = key + "=" + value;
          int i = Find(lines, section, key);
          if (i >= 0)
              lines[i] = line;
          else if ((i = Find(lines, section, null)) >= 0)
              lines.Insert(i, line);
          else
              lines.AddRange(new[] { "[" + section + "]", line });
          File.WriteAllLines(path, lines);
      }

      public void WriteValue(string section, string key, int value)
      {
          WriteValue(section, key, value.ToString());
      }

      public void WriteValue(string section, string key, bool value)
      {
          WriteValue(section, key, value.ToString());
      }

      public void WriteValue(string section, string key, DateTime value)
      {
          WriteValue(section, key, value.ToString("s"));
      }

      private List<string> Lines()
      {
          return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
      }

      // The index of the key's line in the section; for key null, the index after the section's last line; else -1.
      private static int Find(List<string> lines, string section, string key)
      {
          int end = -1;
          bool inSection = false;
          for (int i = 0; i < lines.Count; i++)
          {
              string line = lines[i].Trim();
              if (line.StartsWith("["))
                  inSection = line == "[" + section + "]";
              if (!inSection || line.Length == 0)
                  continue;
              int equals = line.IndexOf('=');
              if (key == null)
                  end = i + 1;
              else if (equals > 0 && line.Substring(0, equals).Trim() == key)
                  return i;
          }
          return end;
      }
    }
}
