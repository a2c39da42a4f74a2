/*
 * Drives a Spine level badge that has up to three star animations. OnEnable caches the badge
 * skeleton, its star skeletons and a child LC_LevelItem, so it must run before Init. Init reads
 * the big level of the given level from the game hall's level manager. It then lays out two, one
 * or three stars, plays filled or empty animations according to the star count, loops the idle
 * animation for that big level and passes the level on to the LC_LevelItem.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class LC_LevelIcon : MonoBehaviour
{
    SkeletonGraphic ani_level;
    SkeletonGraphic[] ani_stars;
    LC_LevelItem m_levelItem;

    private void OnEnable()
    {
        ani_level = transform.GetComponent<SkeletonGraphic>();
        Transform starRoot = ani_level.transform.GetChild(0);
        // Three star slots are allocated. starRoot must have no more than three children, and Init
        // indexes slots 0 to 2.
        ani_stars = new SkeletonGraphic[3];
        for (int i = 0; i < starRoot.childCount; i++)
        {
            SkeletonGraphic ani = starRoot.GetChild(i).GetComponent<SkeletonGraphic>();
            ani_stars[i] = ani;
        }
        Transform levelRoot = ani_level.transform.GetChild(1);
        m_levelItem = transform.GetChild(1).GetComponent<LC_LevelItem>();
    }
    public void Init(int _level, int _starCount, Sex_Type _sexType = Sex_Type.Boy)
    {
        // _level indexes LevelConfig directly, so it must be a valid index into that list.
        int bigLevel = SingleFrameworkWithPrefab<LC_GameHall>.Instance.levelManager.LevelConfig[_level].big_level;
        if (bigLevel == 0)
        {
            // Big level 0 shows two stars. Big level 4 shows one star and puts the star count on
            // the level item. Every other big level shows three stars.
            ani_stars[0].transform.localPosition = new Vector3(-100, -145, 0);
            ani_stars[1].transform.localPosition = new Vector3(110, -145, 0);
            ani_stars[1].gameObject.SetActive(true);
            ani_stars[2].gameObject.SetActive(false);
        }
        else if (bigLevel == 4)
        {
            ani_stars[0].gameObject.SetActive(true);
            ani_stars[1].gameObject.SetActive(false);
            ani_stars[2].gameObject.SetActive(false);
            m_levelItem.SetKingStar(_starCount);
        }
        else
        {
            ani_stars[0].transform.localPosition = new Vector3(-124, -145, 0);
            ani_stars[1].transform.localPosition = new Vector3(7, -145, 0);
            ani_stars[2].transform.localPosition = new Vector3(139, -145, 0);
            ani_stars[1].gameObject.SetActive(true);
            ani_stars[2].gameObject.SetActive(true);
        }
        // With the clamp, a count of 5 plays "xing" on all three stars, and -1 plays "kong" on all
        // three. Hidden stars still receive an animation.
        _starCount = Mathf.Clamp(_starCount, 0, 3);
        for (int i = 0; i < _starCount; i++)
        {
            ani_stars[i].AnimationState.SetAnimation(0, "xing", false);
        }
        for (int i = _starCount; i < ani_stars.Length; i++)
        {
            ani_stars[i].AnimationState.SetAnimation(0, "kong", false);
        }
        // For example, big level 2 loops the "idle2" animation.
        string idle = "idle" + (bigLevel);
        ani_level.AnimationState.SetAnimation(0, idle, true);
        // Passing -1 leaves the level item's own starCount unchanged.
        m_levelItem.SetLevel(_level, -1);
        
    }
}
