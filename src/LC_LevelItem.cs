/*
 * Shows a level as a badge for its big level and, in All mode, a number text. Level is an index
 * into the game hall's LevelConfig, and BigLevel and LevelNum are read from that entry. Init runs
 * once and caches several children: the first child holds one badge per big level, and in All mode
 * the second child holds five Text objects and an optional "x" marker. UpdateItem turns off the
 * previously shown badge and text and turns on the ones for the current big level. SetKingStar
 * reuses the last Text to show a star count instead of a level number.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class LC_LevelItem : LC_UpateItem
{
    public enum LevelShowType { All, BigLevel }
    public LevelShowType levelShowType;
    public int Level;
    public int starCount;
    LC_LevelManager level_manager;
    Transform levels_type;
    Text[] levels_nums;
    GameObject type_item;
    GameObject num_item;
    /// <summary>
    /// BigLevel and LevelNum throw if Level is outside LevelConfig. InitItem clamps Level, but
    /// SetLevel and outside writes to Level do not.
    /// </summary>
    public int BigLevel { get { return LevelManager.LevelConfig[Level].big_level; } }
    public int LevelNum { get { return LevelManager.LevelConfig[Level].level_num; } }
    private LC_LevelManager LevelManager
    {
        get
        {
            // The manager is looked up once from the game hall singleton and cached.
            if (level_manager == null)
                level_manager = SingleFrameworkWithPrefab<LC_GameHall>.Instance.levelManager;
            return level_manager;
        }
    }
    Transform x_item;
    public override void Init()
    {
        // The isInit guard lets UpdateItem and SetKingStar call Init on every use without
        // rebuilding the cache.
        if (isInit)
            return;
        isInit = true;
        levels_type = transform.GetChild(0); //拿到第一级节点
        if (levels_type == null)
        {
            Debug.LogError("LC_LevelItem not find child !!! this parent : " + transform.parent);
            return;
        }
        // type_item starts as the first badge, so the first UpdateItem hides it before showing the
        // badge for the actual big level.
        type_item = levels_type.GetChild(0).gameObject;
        if (levelShowType == LevelShowType.All)
        {
            Transform levels = transform.GetChild(1);
            // There are five Text slots, one for each big level index, because UpdateItem picks
            // levels_nums[BigLevel].
            levels_nums = new Text[5];
            for (int i = 0; i < levels_nums.Length; i++)
            {
                var levelText = levels.GetChild(i).GetComponent<Text>();
                if (levelText != null)
                {
                    levels_nums[i] = levelText;
                }
            }
            // num_item likewise starts as the first Text, so the first refresh hides it.
            num_item = levels_nums[0].gameObject;
            x_item = levels.transform.Find("x");
        }
    }
    /// <summary>
    /// 主动调用
    /// </summary>
    /// <param name="level"></param>
    public void InitItem(int level)
    {
        if (!isInit)
        {
            Init();
        }
        // For example, with 20 entries in LevelConfig, level 25 becomes 19 and -3 becomes 0.
        Level = Mathf.Clamp(level,0,LevelManager.LevelConfig.Count-1);
        UpdateItem();
        
    }
    /// <summary>
    /// 设置关卡和星数并刷新
    /// </summary>
    /// <param name="level"></param>
    /// <param name="setStarNum"></param>
    public void SetLevel(int level, int setStarNum = -1)
    {
        this.Level = level;
        if (setStarNum >= 0)
        {
            this.starCount = setStarNum;
        }
        UpdateItem();
    }
    /// <summary>
    /// 刷新当前大关
    /// </summary>
    public override void UpdateItem()
    {
        Init();
        int bigLevel = this.BigLevel;
        int levelNum = this.LevelNum;
        if (type_item != null)
            type_item.SetActive(false);
        // levels_type needs a child at every big level index that the config uses.
        type_item = levels_type.GetChild(bigLevel).gameObject;
        type_item.SetActive(true);

        if (levelShowType == LevelShowType.All)
        {
            if (num_item != null)
                num_item.SetActive(false);
            num_item = levels_nums[bigLevel].gameObject;
            num_item.SetActive(true);

            // A text named "2" is shrunk to 0.8 and moved once. After that the scale check skips
            // it.
            if (num_item.name.Equals("2"))
            {
                var scale = num_item.transform.localScale;
                if (scale.x != 0.8f) {
                    num_item.transform.localScale = Vector3.one * 0.8f;
                    num_item.transform.localPosition = new Vector3(30, -26,0);
                }
            }
            // On the last level the number is not rewritten, and the "x" marker is shown instead.
            if (!LevelManager.IsLastLevel(this.Level))
            {
                levels_nums[bigLevel].text = levelNum.ToString();
            }
            if (x_item != null)
            {
                x_item.gameObject.SetActive(LevelManager.IsLastLevel(this.Level));
            }
        }
    }

    /// <summary>
    /// This does nothing in BigLevel mode. In All mode the last Text slot, index 4, shows the star
    /// count together with the "x" marker.
    /// </summary>
    public void SetKingStar(int _starCount)
    {
        Init();
        if (levelShowType!=LevelShowType.All)
        {
            return;
        }
        if (num_item != null)
            num_item.SetActive(false);
        int length =levels_nums.Length - 1;
        num_item = levels_nums[length].gameObject;
        num_item.SetActive(true);
        levels_nums[length].text = _starCount.ToString();
        if (x_item != null)
        {
            x_item.gameObject.SetActive(true);
        }
    }
}
