/*
 * Defines a ScriptableObject asset that holds an array of sections, each with a world type, name,
 * screenshot, ability strings and knowledge entries flagged NORMAL or KEYNOTE.
 */
using UnityEngine;

public class KnowledgeSections : ScriptableObject
{
    public SectionInfo[] sectionInfo;
}

[System.Serializable]
public class SectionInfo
{
    public int worldType;
    public string sectionName = string.Empty;
    public Sprite screenshot;
    public string screenshotName;
    public string[] abilitys;
    public KnowledgeInfo[] knowledgeInfos;
    [System.Serializable]
    public struct KnowledgeInfo
    {
        public KnowledgeType type;
        public string info;
    }
    public enum KnowledgeType { NORMAL = 0, KEYNOTE = 1}
}
