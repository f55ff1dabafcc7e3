// Stand-in (stubs/SearchMusicNative): where the native side keeps the search screen's settings (the
// real program uses its own settings store). A plain "key=value" text file; lines starting with '#'
// are comments. Every read loads the file, every write saves it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// The search screen's settings file; one per process, opened by the business logic.
/// </summary>
public static class CSMSettingsFile
{
    private static readonly object s_lock = new object();
    private static string s_path = Path.Combine(AppContext.BaseDirectory, "SearchMusic.settings");

    /// <summary>
    /// The file in use; relative paths inside it are taken from its folder.
    /// </summary>
    public static string FilePath
    {
        get { return s_path; }
        set { s_path = Path.GetFullPath(value); }
    }

    public static string GetString(string key, string defaultValue)
    {
        lock (s_lock)
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    public static int GetInt(string key, int defaultValue)
    {
        int value;
        return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        bool value;
        return bool.TryParse(GetString(key, null), out value) ? value : defaultValue;
    }

    /// <summary>
    /// A path setting; relative to the settings file's folder.
    /// </summary>
    public static string GetPath(string key)
    {
        string value = GetString(key, string.Empty);
        return value.Length == 0 ? value : Path.Combine(Path.GetDirectoryName(s_path), value);
    }

    /// <summary>
    /// Writes the value; the other lines stay as they are.
    /// </summary>
    public static void Set(string key, object value)
    {
        lock (s_lock)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            List<string> lines = File.Exists(s_path) ? new List<string>(File.ReadAllLines(s_path)) : new List<string>();
            int index = lines.FindIndex(l => !l.StartsWith("#") && l.Split('=')[0].Trim() == key);
            if (index < 0)
            {
                lines.Add(key + "=" + text);
            }
            else
            {
                lines[index] = key + "=" + text;
            }
            File.WriteAllLines(s_path, lines);
        }
    }

    private static Dictionary<string, string> Load()
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        if (File.Exists(s_path))
        {
            foreach (string line in File.ReadAllLines(s_path))
            {
                int separator = line.IndexOf('=');
                if (!line.StartsWith("#") && separator > 0)
                {
                    values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                }
            }
        }
        return values;
    }
}
