/*
 * Runs Lua code in one shared xLua environment and picks where script text comes from by
 * TestManager's LuaLoadType: files under Application.dataPath, or TextAsset entries in an asset
 * bundle. Init registers cad as a custom loader, so Lua require calls use the same source choice.
 * UpdateLua runs the MMData script once MainManager reports its update finished, and
 * DoFile/DoFile2 run a named script. FindFile turns a script name into a disk path or a bundle
 * asset name.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using XLua;

public class LuaManager : SingleFramework<LuaManager>
{
    public string _festName = string.Empty;
    /// <summary>
    /// Path pattern FindFile uses outside local-file mode for names without a folder part; its "?"
    /// is replaced by the name, and the result must exist on disk.
    /// </summary>
    public string Folderpath = string.Empty;
    string ConfigPath = "/Csvs/";
    readonly string LuaPath = "/Lua/";

    public Action InitConfigCallBack;

    public LuaEnv luaEnv = new LuaEnv(); //all lua behaviour shared one luaenv only!

    /// <summary>
    /// Static, so every LuaManager instance shares this timer; starting at 0 means the first tick
    /// waits until Time.time passes GCInterval.
    /// </summary>
    internal static float lastGCTime = 0;
    internal const float GCInterval = 1; //1 second 
    public override void Init()
    {
        luaEnv.AddLoader(cad);
    }

    public void UpdateLua(Action actionresult)
    {
        // Until MainManager reports the update finished, no Lua runs and the callback fires at
        // once; otherwise it fires after MMData, so it is invoked exactly once on either path.
        if (!SingleFramework<MainManager>.Instance.isUpdateOver)
        {
            if (actionresult != null)
            {
                actionresult();
            }
            return;
        }

        // When HotfixSwitch is anything other than 开启, MMData is skipped but the callback below
        // still fires.
        if (SingleFramework<TestManager>.Instance.HotfixSwitch == HotfixSwitch.开启)
        {
            if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载本机文件)
            {
                string luaText = Encoding.UTF8.GetString(ReadFile("Public/MMData"));
                setLua(luaText);
            }
            else if(SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载线上资源文件)
            {
                // Online mode reads MMData from the luadata bundle; any other load type falls
                // through to luadata_public.
                TextAsset luadata = SingleFramework<ABManager>.Instance.LoadAssetBundle<TextAsset>("luadata", "MMData");
                setLua(luadata.text);
            }
            else
            {
                TextAsset luadata = SingleFramework<ABManager>.Instance.LoadAssetBundle<TextAsset>("luadata_public", "MMData");
                setLua(luadata.text);
            }
        }

        if (actionresult != null)
        {
            actionresult();
        }
    }

    private void setLua(string luatext)
    {
        luaEnv.DoString(luatext);
    }

    protected override void Update()
    {
        // Throttled tick: after a tick at Time.time 2.1, a frame at 3.2 gives a difference of 1.1,
        // which exceeds 1, so it ticks again; frames in between skip it.
        if (Time.time - lastGCTime > GCInterval)
        {
            luaEnv.Tick();
            lastGCTime = Time.time;
        }
    }

    /// <summary>
    /// Loader for require: a module name such as "ui.main" becomes "ui/main". In local mode
    /// ReadFile resolves "Public/ui/main" to Application.dataPath + "/Lua/Public/ui/main.lua" and
    /// returns null if that file is absent. The other modes load the path as an asset name from
    /// luadata or luadata_public.
    /// </summary>
    private byte[] cad(ref string filepath)
    {
        if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载本机文件)
        {
           return ReadFile("Public/" + filepath.Replace('.', '/'));
        }
        else if(SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载线上资源文件)
        {
            return Encoding.UTF8.GetBytes(ReadFileStringByPath(filepath.Replace('.', '/')));
        }
        else
        {
            return Encoding.UTF8.GetBytes(ReadFileStringByPath(filepath.Replace('.', '/'), "luadata_public"));
        }
    }

    /// <summary>
    /// Local mode reads bytes from disk and online mode reads from the luadata bundle. Any other
    /// mode reads from the bundle named by the selected world, which must be a CustomWorld.
    /// </summary>
    public object[] DoFile(string fileName, string chunkName = "chunk", LuaTable env = null)
    {
        if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载本机文件)
        {
            byte[] fileByte = ReadFile(fileName);
            return luaEnv.DoString(fileByte, chunkName, env);
        }
        else if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载线上资源文件)
        {
            string fileString = ReadFileString(fileName);
            return luaEnv.DoString(fileString, chunkName, env);
        }
        CustomWorld cw = GameFramework.GameObjects.Components.Singleton<GameFramework.GameStructure.GameManager>.Instance.Worlds.Selected as CustomWorld;
        string filestr = ReadFileString(fileName, cw.GetWorldBundleName());
        return luaEnv.DoString(filestr, chunkName, env);
    }

    /// <summary>
    /// Same as DoFile, except that the last case always reads from luadata_public instead of a
    /// world bundle.
    /// </summary>
    public object[] DoFile2(string fileName, string chunkName = "chunk", LuaTable env = null)
    {
        if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载本机文件)
        {
            byte[] fileByte = ReadFile(fileName);
            return luaEnv.DoString(fileByte, chunkName, env);
        }
        else if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载线上资源文件)
        {
            string fileString = ReadFileString(fileName);
            return luaEnv.DoString(fileString, chunkName, env);
        }
        string filestr = ReadFileString(fileName,"luadata_public");
        return luaEnv.DoString(filestr, chunkName, env);
    }

    public byte[] ReadFile(string fileName)
    {
        var filePath = FindFile(fileName);
        byte[] data = null;

        if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
        {
            data = File.ReadAllBytes(filePath);
        }
        return data;
    }

    /// <summary>
    /// FindFile's result becomes the asset name inside bundle abpath, so in online mode
    /// "a/b/init.lua" is looked up as "init.lua". Returns null when FindFile gives null or empty.
    /// </summary>
    public string ReadFileString(string fileName,string abpath= "luadata")
    {
        var filePath = FindFile(fileName);
        string data = null;
        if (!string.IsNullOrEmpty(filePath))
        {
            //数据
            U.Log("...."+abpath);
            data = SingleFramework<ABManager>.Instance.LoadAssetBundle<TextAsset>(abpath, filePath).text;
           
        }
        return data;
    }
    public string ReadFileStringByPath(string path, string abpath = "luadata")
    {
        return  SingleFramework<ABManager>.Instance.LoadAssetBundle<TextAsset>(abpath, path).text;
    }

    public string FindFile(string fileName)
    {
        if (fileName == string.Empty)
        {
            return string.Empty;
        }

        string path = string.Empty;

        if (SingleFramework<TestManager>.Instance.LuaLoadType == LuaLoadType.加载本机文件)
        {
            path = Application.dataPath + "/Lua/?.lua";
        }
        else
        {
            fileName = fileName.Replace(@"\", "/");
            fileName = fileName.Replace("//", "/");
            string[] arry = fileName.Split('/');
            if (arry.Length > 1)
            {
                fileName = arry[arry.Length - 1];
                if (!string.IsNullOrEmpty(fileName))
                {
                    return fileName;
                }
            }
            path = Folderpath;
        }
        // A rooted name is returned as is, with .lua appended if missing, and is not checked for
        // existence.
        if (Path.IsPathRooted(fileName))
        {
            if (!fileName.EndsWith(".lua"))
            {
                fileName += ".lua";
            }
            return fileName;
        }

        // The extension is stripped because the local pattern already ends in .lua, so "main.lua"
        // gives Application.dataPath + "/Lua/main.lua" rather than main.lua.lua.
        if (fileName.EndsWith(".lua"))
        {
            fileName = fileName.Substring(0, fileName.Length - 4);
        }

        string realPath = null;
        realPath = path.Replace("?", fileName);
        if (File.Exists(realPath))
        {
            return realPath;
        }

        return null;
    }

    /// <summary>
    /// Null values are skipped. GameObject, Sprite and AudioClip entries are stored as the object
    /// itself, which is null if the value has another type. Text, Image, Button and AudioSource
    /// entries expect a GameObject and store the matching component from it. Other types are
    /// ignored.
    /// </summary>
    public void InjectionToTable(ref LuaTable scriptEnv, Injection[] injections)
    {
        foreach (Injection obj in injections)
        {
            if (obj.value == null)
            {
                continue;
            }

            switch (obj.type)
            {
                case ObjType.GameObjec:
                    scriptEnv.Set(obj.name, obj.value as GameObject);
                    break;
                case ObjType.Sprite:
                    scriptEnv.Set(obj.name, obj.value as Sprite);
                    break;
                case ObjType.AudioClip:
                    scriptEnv.Set(obj.name, obj.value as AudioClip);
                    break;
                case ObjType.Text:
                    scriptEnv.Set(obj.name, (obj.value as GameObject).GetComponent<UnityEngine.UI.Text>());
                    break;
                case ObjType.Image:
                    scriptEnv.Set(obj.name, (obj.value as GameObject).GetComponent<UnityEngine.UI.Image>());
                    break;
                case ObjType.Button:
                    scriptEnv.Set(obj.name, (obj.value as GameObject).GetComponent<UnityEngine.UI.Button>());
                    break;
                case ObjType.AudioSource:
                    scriptEnv.Set(obj.name, (obj.value as GameObject).GetComponent<AudioSource>());
                    break;
                default:
                    break;
            }
        }
    }
}
