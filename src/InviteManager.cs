/*
 * Loads the invite list once at Init and keeps it in AllConfigs, raising MaxOpenIndex to the
 * highest InviteIndex seen. When online, the CSV is fetched from the download server. When
 * offline, the JSON copy cached in PlayerPrefs is used, or else the CSV bundled in
 * StreamingAssets. Each load is written back to that cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteManager : SingleFramework<InviteManager> {
    
    string ConfigPath = "Csvs/";

    const string InviteConfigPath = "InviteConfig.csv";

    public override void Init()
    {
        // Turns "Csvs/" into "/Android/Csvs/", so the online URL becomes Http.downloadUrl +
        // "/Android/Csvs/InviteConfig.csv".
        ConfigPath = "/Android/" + ConfigPath;
        LoadTxt();
    }

    string GetConfigPath
    {
        get
        {
            return Http.downloadUrl + ConfigPath;
        }
    }

    const string LocalInviteConfig = "LocalInviteConfig";

    public List<InviteConfig> AllConfigs = new List<InviteConfig>();

    /// <summary>
    /// Starts at 99 and is only raised by loads, so it never drops below 99.
    /// </summary>
    public int MaxOpenIndex = 99;

    void LoadInviteConfig(object modelobject)
    {
        AllConfigs = (List<InviteConfig>)modelobject;
        for (int i = 0; i < AllConfigs.Count; i++)
        {
            if (AllConfigs[i].InviteIndex > MaxOpenIndex)
            {
                MaxOpenIndex = AllConfigs[i].InviteIndex;
            }
        }
        // Caching the parsed list here lets a later offline start skip the bundled file.
        PlayerPrefs.SetString(LocalInviteConfig, LitJson.JsonMapper.ToJson(AllConfigs));
    }

    void LoadTxt()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString(LocalInviteConfig)))
            {
                // The cache path goes through the same load routine, so MaxOpenIndex is
                // recomputed.
                LoadInviteConfig(LitJson.JsonMapper.ToObject<List<InviteConfig>>(PlayerPrefs.GetString(LocalInviteConfig)));
            }
            else
            {
                UwrTex("file://" + Application.streamingAssetsPath + "/" + InviteConfigPath);
            }
            
        }
        else
        {
            UwrTex(GetConfigPath + InviteConfigPath);
        }
    }
    
    void UwrTex(string fullpath)
    {
        MM_UnityWebRequest.Instance.Get(fullpath, (UnityEngine.Networking.UnityWebRequest uwr) => {
           
            LoadInviteConfig(CsvParser.DoParseByFileContent<InviteConfig>(uwr.downloadHandler.text));

            uwr.Dispose();
        });
    }
}
