/*
 * Builds a shareable image of the player's card. One of three panels (rank, level or character) is
 * filled and shown. An off-screen camera then renders the card into a texture, the texture is
 * written to persistent storage, and the file path is passed to a callback. Each InitShare method
 * runs Init the first time it is needed, refreshes the player name, activates its own panel and
 * starts the OutputRt coroutine. Characters spawned for the card are kept in a list so Close can
 * hand them back to the game hall and hide all panels before the next share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class LC_CardShareUI : SingleFrameworkWithPrefab<LC_CardShareUI>
{
    public Camera Share_Cam;
    public RawImage code;

    /// <summary>
    /// Panel roots under BG. Close hides all three, and each InitShare method activates only its
    /// own.
    /// </summary>
    private Transform share_rank;
    private Transform share_level;
    private Transform share_character;
    private Text txt_name;
    private LC_RankSite[] sites;
    private List<LC_Character> m_LC_characters;
    /// <summary>
    /// Set at the end of Init. The InitShare methods check it so Init runs once, and OutputRt
    /// passes an empty path while it is false.
    /// </summary>
    private bool isInit;

    public LC_CardShareUI() { }

    public override void Init()
    {
        base.Init();

        var tr_bg = transform.Find("BG");
        share_rank = tr_bg.Find("share_rank");
        share_level = tr_bg.Find("share_level");
        share_character = tr_bg.Find("share_character");
        txt_name = tr_bg.Find("txt_name").GetComponent<Text>();
        // Falls back to a fixed default label when the saved name is null or empty. The InitShare
        // methods repeat this so that a name changed since Init still shows up.
        txt_name.text = string.IsNullOrEmpty(LC_PersistentData.Instance.SelfInfo.name) ? "小学童" : LC_PersistentData.Instance.SelfInfo.name;
        var tr_sites = share_rank.Find("sites");

        // Fixed at four slots, so the "sites" node must have no more than four children. Slots
        // beyond its child count stay null.
        sites = new LC_RankSite[4];
        for (int i = 0; i < tr_sites.childCount; i++)
        {
            var rank = tr_sites.GetChild(i).GetComponent<LC_RankSite>();
            sites[i] = rank;
        }
        var headIcon = transform.Find("headIcon").GetComponent<LC_SelfHeadIcon>();
        headIcon.UpdateItem();
        // The QR code for the stored CodeUrl is generated once here and reused for every later
        // share.
        code.texture = ZxingTool.CreatQr(LC_PersistentData.Instance.CodeUrl);
        isInit = true;
    }

    public void InitShareRank(int rank, LC_RankSiteInfo[] _rank_infos, System.Action<string> call)
    {
        if (!isInit)
        {
            Init();
        }
        txt_name.text = string.IsNullOrEmpty(LC_PersistentData.Instance.SelfInfo.name) ? "小学童" : LC_PersistentData.Instance.SelfInfo.name;
        share_rank.gameObject.SetActive(true);
        // Only the child of "rank" whose index equals rank is shown. For example, rank 0 shows the
        // first child, and a rank outside the child range hides them all.
        var rank_num = share_rank.Find("rank");
        for (int i = 0; i < rank_num.childCount; i++)
        {
            rank_num.GetChild(i).gameObject.SetActive(i == rank);
        }
        if (m_LC_characters == null)
        {
            m_LC_characters = new List<LC_Character>();
        }
        // Each info is placed by its own rank field, not by its position in the array, so every
        // info.rank must be 0 to 3.
        for (int i = 0; i < _rank_infos.Length; i++)
        {
            var info = _rank_infos[i];
            sites[info.rank].InitItem(info);
        }
        StartCoroutine(OutputRt(call));
    }

    public void InitShareLevel(System.Action<string> call)
    {
        if (!isInit)
        {
            Init();
        }
        txt_name.text = string.IsNullOrEmpty(LC_PersistentData.Instance.SelfInfo.name) ? "小学童" : LC_PersistentData.Instance.SelfInfo.name;
        share_level.gameObject.SetActive(true);
        var levelIcon = share_level.Find("levelIcon").GetComponent<LC_LevelIcon>();
        var levelItem = share_level.Find("levelItem").GetComponent<LC_LevelItem>();
        levelIcon.Init(SingleFrameworkWithPrefab<LC_GameHall>.Inst.selfLevelItem.Level, SingleFrameworkWithPrefab<LC_GameHall>.Inst.selfLevelItem.starCount, Sex_Type.Boy);
        levelItem.InitItem(SingleFrameworkWithPrefab<LC_GameHall>.Inst.selfLevelItem.Level);
        StartCoroutine(OutputRt(call));
    }

    public void InitShareCharacter(int characterId, System.Action<string> call)
    {
        if (!isInit)
        {
            Init();
        }
        txt_name.text = string.IsNullOrEmpty(LC_PersistentData.Instance.SelfInfo.name) ? "小学童" : LC_PersistentData.Instance.SelfInfo.name;
        share_character.gameObject.SetActive(true);
        var character = share_character.Find("character");
        var levelItem = share_character.Find("levelItem").GetComponent<LC_LevelItem>();
        levelItem.InitItem(SingleFrameworkWithPrefab<LC_GameHall>.Inst.selfLevelItem.Level);
        if (m_LC_characters == null)
        {
            m_LC_characters = new List<LC_Character>();
        }
        // The character comes from the game hall with the player's sex and the "idle" state. It is
        // reparented under the "character" slot with zero position and unit scale, and recorded so
        // Close can return it.
        var lc_Character = SingleFrameworkWithPrefab<LC_GameHall>.Instance.GetCharacter(characterId, LC_PersistentData.Instance.SelfInfo.sex, "idle");
        lc_Character.transform.parent = character;
        lc_Character.transform.localPosition = Vector3.zero;
        lc_Character.transform.localScale = Vector3.one;
        m_LC_characters.Add(lc_Character);
        StartCoroutine(OutputRt(call));
    }

    public IEnumerator OutputRt(System.Action<string> call)
    {
        Debug.Log("StartGetImage:  ");

        // Waits until the frame finishes so that panels activated this frame are in place before
        // the camera renders.
        yield return new WaitForEndOfFrame();

        if (isInit)
        {
            // The name combines the user ID with a UTC timestamp in yyMMdd-HHmmss-fff form. If a
            // file with that path already exists, its path is returned without rendering.
            string name = string.Format("Share_{0}-{1}.{2}", Global.userInfo.UID, System.DateTime.UtcNow.ToString("yyMMdd-HHmmss-fff"), "jpg");
            string saveFile = Application.persistentDataPath + "/sharetexture/" + name;
            Debug.Log("strSaveFile:  " + saveFile);
            if (File.Exists(saveFile))
            {
                call.Invoke(saveFile);
                yield break;
            }

            int width = 750;
            int heigt = 1325;

            // The camera's previous target is saved here and restored after the readback, so the
            // camera goes back to its usual output.
            RenderTexture prevTarget = Share_Cam.targetTexture;
            RenderTexture rt = new RenderTexture(width, heigt, 24);
            Share_Cam.targetTexture = rt;
            Share_Cam.Render();
            RenderTexture.active = rt;

            RenderTexture.active = null;


            yield return new WaitForEndOfFrame();

            // After a second frame wait, a fresh texture becomes the camera target and the first
            // one is released. This second render is the image that gets read back.
            RenderTexture rt1 = new RenderTexture(width, heigt, 24);
            Share_Cam.targetTexture = rt1;
            rt.Release();
            Destroy(rt);
            Share_Cam.Render();
            RenderTexture.active = rt1;


            // ReadPixels copies from RenderTexture.active, which is rt1 at this point, into a
            // 750x1325 RGB texture with no mipmaps.
            Texture2D t = new Texture2D(width, heigt, TextureFormat.RGB24, false);

            t.ReadPixels(new Rect(0, 0, width, heigt), 0, 0);
            t.Apply();
            var bytes = t.EncodeToPNG();

            // Creates the sharetexture folder the first time it is needed.
            var dirPath = Path.GetDirectoryName(saveFile);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            FileStream file = File.Open(saveFile, FileMode.OpenOrCreate);
            file.Write(bytes, 0, bytes.Length);
            file.Flush();
            file.Close();
            Destroy(t);
            t = null;
            RenderTexture.active = null;
            Share_Cam.targetTexture = prevTarget;
            rt1.Release();
            Destroy(rt1);
            // The caller receives the full path of the file just written.
            call.Invoke(saveFile);
        }
        else
        {
            call.Invoke(string.Empty);
        }
    }
    /// <summary>
    /// Init must have run first, because sites and the panel transforms are set there. Returns
    /// pooled characters both from InitShareCharacter and from the rank sites.
    /// </summary>
    public void Close()
    {
        if (m_LC_characters != null)
        {
            for (int i = 0; i < m_LC_characters.Count; i++)
            {
                if (m_LC_characters[i] != null)
                {
                    SingleFrameworkWithPrefab<LC_GameHall>.Instance.ReclaimCharacter(m_LC_characters[i]);
                    m_LC_characters[i] = null;
                }
            }
            m_LC_characters.Clear();
        }

        for (var i = 0; i < sites.Length; i++)
        {
            sites[i].ReclaimCharacter();
        }
        share_rank.gameObject.SetActive(false);
        share_level.gameObject.SetActive(false);
        share_character.gameObject.SetActive(false);
    }
}
