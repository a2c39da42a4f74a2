/*
 * Extends the framework's Player asset with extra integer and string fields and a BundleName. The
 * constructor gives BundleName a starting value.
 */
using UnityEngine;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure.Players.ObjectModel;

/// <summary>
/// 新添加的玩家定制实体的Unity资源
/// </summary>
[CreateAssetMenu(fileName = "Player_x", menuName = "Game Framework/Custom Player")]
public class CustomPlayer : Player
{
    public CustomPlayer() : base()
    {
        // Every instance created through this constructor starts with BundleName "luadata" until
        // something assigns another value.
        BundleName = "luadata";
    }
    public int price_id { get; set; }
    public int classType { get; set; }
    public string folder_prefix { get; set; }
    public int unlock { get; set; }
    public int GM_FFFFFF { get; set; }
    public int MM_FFFFFF { get; set; }
    public int FFFFFF { get; set; }
    public int GGGGGG { get; set; }
    public string BundleName;
}
