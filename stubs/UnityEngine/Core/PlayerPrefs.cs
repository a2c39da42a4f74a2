// Stand-in for Unity's PlayerPrefs: kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Each value is stored with its kind: i (int), f (float) or s (string).
        static Dictionary<string, KeyValuePair<char, string>> s_Values;
        static string s_File;

        static PlayerPrefs()
        {
            Loop.Resetting += () => s_Values = null;
        }

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                string file = FilePath;
                if (s_Values != null && s_File == file)
                    return s_Values;
                s_File = file;
                s_Values = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length == 3)
                            s_Values[Unescape(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Unescape(parts[2]));
                    }
                }
                return s_Values;
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        static void Put(string key, char kind, string value)
        {
            Values[key] = new KeyValuePair<char, string>(kind, value);
            // Every Set, DeleteKey and DeleteAll rewrites the whole file at once here, while Unity
            // keeps changes in memory until Save or application quit.
            Save();
        }

        static bool TryGet(string key, char kind, out string value)
        {
            KeyValuePair<char, string> v;
            if (key != null && Values.TryGetValue(key, out v) && v.Key == kind)
            {
                value = v.Value;
                return true;
            }
            value = null;
            return false;
        }

        public static void SetInt(string key, int value)
        {
            Put(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string s;
            return TryGet(key, 'i', out s) ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Put(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string s;
            return TryGet(key, 'f', out s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Put(key, 's', value ?? "");
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            string s;
            return TryGet(key, 's', out s) ? s : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return key != null && Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (key != null && Values.Remove(key))
                Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> p in Values)
                sb.Append(p.Value.Key).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }
}
