// Stand-in for Flip Web Apps' Game Framework (the game's modified copy): preferences over PlayerPrefs, the local progress store and its cloud copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

namespace GameFramework.Preferences
{
    /// <summary>Named by the xLua bridges.</summary>
    public interface IPreferences
    {
    }

    /// <summary>
    /// The framework's preferences. Values live in PlayerPrefs; the framework keeps the list of its
    /// own keys, so that Save can write them to the local progress store (Global.filePath), Load can
    /// read that store back, DeleteAll removes only them, and UploadData/DownLoadData carry the same
    /// store to and from the server. Bools are kept as ints 0/1.
    /// </summary>
    public static class PreferencesFactory
    {
        const string IndexKey = "GameFramework.Preferences.Keys";
        const char IntType = 'i';
        const char FloatType = 'f';
        const char StringType = 's';

        static Dictionary<string, char> keys;

        #region values

        public static int GetInt(string key, int defaultValue = 0, bool? useSecurePrefs = null)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value, bool? useSecurePrefs = null)
        {
            PlayerPrefs.SetInt(key, value);
            Track(key, IntType);
        }

        public static float GetFloat(string key, float defaultValue = 0f, bool? useSecurePrefs = null)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public static void SetFloat(string key, float value, bool? useSecurePrefs = null)
        {
            PlayerPrefs.SetFloat(key, value);
            Track(key, FloatType);
        }

        public static string GetString(string key, string defaultValue = "", bool? useSecurePrefs = null)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value, bool? useSecurePrefs = null)
        {
            PlayerPrefs.SetString(key, value ?? string.Empty);
            Track(key, StringType);
        }

        public static bool GetBool(string key, bool defaultValue = false, bool? useSecurePrefs = null)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value, bool? useSecurePrefs = null)
        {
            SetInt(key, value ? 1 : 0);
        }

        public static void DeleteKey(string key, bool? useSecurePrefs = null)
        {
            PlayerPrefs.DeleteKey(key);
            if (Keys.Remove(key))
            {
                WriteIndex();
            }
        }

        /// <summary>Deletes every framework key (other PlayerPrefs stay).</summary>
        public static void DeleteAll()
        {
            foreach (var key in Keys.Keys)
            {
                PlayerPrefs.DeleteKey(key);
            }
            Keys.Clear();
            PlayerPrefs.DeleteKey(IndexKey);
        }

        #endregion

        #region local progress store

        /// <summary>Persists PlayerPrefs and writes the framework's keys to Global.filePath.</summary>
        public static void Save()
        {
            PlayerPrefs.Save();
            try
            {
                var path = Global.filePath;
                var dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.WriteAllText(path, ToStoreText(), new UTF8Encoding(false));
            }
            catch (Exception e)
            {
                Debug.LogWarning("PreferencesFactory.Save: " + e.Message);
            }
        }

        /// <summary>
        /// Replaces the framework's keys with the store at Global.filePath. Without that file nothing
        /// changes.
        /// </summary>
        public static void Load()
        {
            var path = Global.filePath;
            if (!File.Exists(path))
            {
                return;
            }
            try
            {
                FromStoreText(File.ReadAllText(path, Encoding.UTF8));
            }
            catch (Exception e)
            {
                Debug.LogWarning("PreferencesFactory.Load: " + path + ": " + e.Message);
            }
        }

        /// <summary>The store as JSON: {"i":{key:int}, "f":{key:"float"}, "s":{key:string}}.</summary>
        static string ToStoreText()
        {
            var ints = new JsonData();
            var floats = new JsonData();
            var strings = new JsonData();
            ints.SetJsonType(JsonType.Object);
            floats.SetJsonType(JsonType.Object);
            strings.SetJsonType(JsonType.Object);
            foreach (var pair in Keys)
            {
                if (!PlayerPrefs.HasKey(pair.Key))
                {
                    continue;
                }
                switch (pair.Value)
                {
                    case IntType:
                        ints[pair.Key] = PlayerPrefs.GetInt(pair.Key);
                        break;
                    case FloatType:
                        floats[pair.Key] = PlayerPrefs.GetFloat(pair.Key).ToString("R", CultureInfo.InvariantCulture);
                        break;
                    default:
                        strings[pair.Key] = PlayerPrefs.GetString(pair.Key);
                        break;
                }
            }
            var store = new JsonData();
            store["i"] = ints;
            store["f"] = floats;
            store["s"] = strings;
            return store.ToJson();
        }

        static void FromStoreText(string text)
        {
            var store = JsonMapper.ToObject(text);
            DeleteAll();
            if (store.ContainsKey("i"))
            {
                foreach (var key in store["i"].Keys)
                {
                    SetInt(key, (int)store["i"][key]);
                }
            }
            if (store.ContainsKey("f"))
            {
                foreach (var key in store["f"].Keys)
                {
                    SetFloat(key, float.Parse(store["f"][key].ToString(), CultureInfo.InvariantCulture));
                }
            }
            if (store.ContainsKey("s"))
            {
                foreach (var key in store["s"].Keys)
                {
                    var value = store["s"][key];
                    SetString(key, value == null ? string.Empty : value.ToString());
                }
            }
            PlayerPrefs.Save();
        }

        #endregion

        #region cloud copy

        /// <summary>
        /// Posts the store to Http.uploaddata as {data: store JSON, type}, through the game's
        /// ToolKit.PostHttp (which adds user_id, device_id, version, market and platform). The
        /// callback gets true when the server answers code 200. Without a signed-in user nothing is
        /// sent and the callback gets false.
        /// </summary>
        public static void UploadData(Action<bool> callback = null, int type = 0)
        {
            if (string.IsNullOrEmpty(Global.userInfo.UID))
            {
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }
            var form = new Hashtable();
            form.Add("data", ToStoreText());
            form.Add("type", type);
            Internal.FrameworkRunner.Run(ToolKit.PostHttp(Http.uploaddata, form, request =>
            {
                if (callback != null)
                {
                    callback(IsCode200(request));
                }
            }, false));
        }

        /// <summary>
        /// Asks Http.downloaddata for the signed-in user's store. An answer with code 200 and a
        /// non-empty data (the text UploadData sent) is written to Global.filePath and loaded; an
        /// empty data leaves the local store as it is. The callback gets true on code 200.
        /// </summary>
        public static void DownLoadData(Action<bool> callback)
        {
            Internal.FrameworkRunner.Run(ToolKit.PostHttp(Http.downloaddata, new Hashtable(), request =>
            {
                bool ok = IsCode200(request);
                if (ok)
                {
                    try
                    {
                        var data = JsonMapper.ToObject(request.downloadHandler.text)["data"];
                        string text = data == null ? null : data.IsString ? data.ToString() : data.ToJson();
                        if (!string.IsNullOrEmpty(text))
                        {
                            var path = Global.filePath;
                            var dir = Path.GetDirectoryName(path);
                            if (!string.IsNullOrEmpty(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            File.WriteAllText(path, text, new UTF8Encoding(false));
                            Load();
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogWarning("PreferencesFactory.DownLoadData: " + e.Message);
                        ok = false;
                    }
                }
                if (callback != null)
                {
                    callback(ok);
                }
            }, false));
        }

        static bool IsCode200(UnityWebRequest request)
        {
            if (request.responseCode != 200 || request.downloadHandler == null || string.IsNullOrEmpty(request.downloadHandler.text))
            {
                return false;
            }
            try
            {
                var reply = JsonMapper.ToObject(request.downloadHandler.text);
                return reply.ContainsKey("code") && reply["code"] != null && reply["code"].ToString() == "200";
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region key index

        /// <summary>The framework's keys with their value types, kept in PlayerPrefs under IndexKey.</summary>
        static Dictionary<string, char> Keys
        {
            get
            {
                if (keys == null)
                {
                    keys = new Dictionary<string, char>();
                    foreach (var line in PlayerPrefs.GetString(IndexKey, string.Empty).Split('\n'))
                    {
                        if (line.Length > 1)
                        {
                            keys[line.Substring(1)] = line[0];
                        }
                    }
                }
                // PlayerPrefs may have been cleared under us (PlayerPrefs.DeleteAll).
                else if (keys.Count > 0 && !PlayerPrefs.HasKey(IndexKey))
                {
                    keys.Clear();
                }
                return keys;
            }
        }

        static void Track(string key, char type)
        {
            char known;
            if (!Keys.TryGetValue(key, out known) || known != type)
            {
                keys[key] = type;
                WriteIndex();
            }
        }

        static void WriteIndex()
        {
            var text = new StringBuilder();
            foreach (var pair in keys)
            {
                text.Append(pair.Value).Append(pair.Key).Append('\n');
            }
            PlayerPrefs.SetString(IndexKey, text.ToString());
        }

        #endregion
    }
}
