/*
 * Holds the default and AI head icon sprites and hands them out by string id; the most recently
 * enabled instance becomes Instance.
 */
using UnityEngine;

public class LC_HeadIconManager : MonoBehaviour
{
    private static LC_HeadIconManager _instance;

    public static LC_HeadIconManager Instance
    {
        get { return _instance; }
        private set { _instance = value; }
    }

    [SerializeField] private Sprite defualtIcon;

    [SerializeField] private Sprite[] AIIcons;

    private void OnEnable()
    {
        Instance = this;
    }

    public Sprite GetDefualtIcon()
    {
        return defualtIcon;
    }

    public Sprite GetAIIcon(string _iconId)
    {
        int index = -1;
        // A failed parse leaves index 0, so a non-numeric id like "x" gets AIIcons[0]; empty or
        // null ids and out-of-range numbers ("7" with five icons) fall back to the default.
        int.TryParse(_iconId, out index);

        if (index >= AIIcons.Length || index < 0 || string.IsNullOrEmpty(_iconId))
        {
            return GetDefualtIcon();
        }

        return AIIcons[index];
    }

    public string GetAIIconId()
    {
        // Random.Range with ints excludes the upper bound, giving "0" to "Length-1".
        int index = Random.Range(0, AIIcons.Length);
        return index.ToString();
    }
}
