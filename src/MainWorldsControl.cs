/*
 * Moves every world button from the Trans_CreatWorlds child into the worlds scroll view, numbering
 * them by their original order and labelling each with its world's number. Init resolves the
 * source and target containers, the scroll view and guide paths being looked up under this
 * object's parent, and Start performs the move. Locked worlds get an extra click handler that
 * plays the ciip clip on the nearest parent AudioSource and clears the clip once it has run. The
 * first button is enlarged, the rest keep normal scale.
 */
using GameFramework.GameStructure.Worlds;
using GameFramework.GameStructure.Worlds.Components;
using UnityEngine;
using UnityEngine.UI;

public class MainWorldsControl : SingleFramework<MainWorldsControl>
{
    private Transform _Trans_CreateWorldsContent;
    private string _str_Trans_CreateWorldsContent = "Trans_CreatWorlds";

    private Transform _Trans_ScrollViewContentParent;
    private const string _str_Trans_ScrollViewContentParent = "WorldsPager/WorldsPage/MapBtnGroup/ScrollViewGroup/ScrollViewWorlds/Viewport/Content";

    private Transform _Trans_GuideItemParent;
    private const string _str_Trans_GuideItemParent = "KnowledgeGuidePager/KnowledgeGuidePage/KnowledgePanel/ScrollViewPanel/ScrollViewWorlds/Viewport/Content";

    public AudioClip ciip;

    public override void Init()
    {
        _Trans_CreateWorldsContent = gameObject.transform.Find(_str_Trans_CreateWorldsContent);
        // Found relative to the parent, so this object must sit beside the WorldsPager and
        // KnowledgeGuidePager hierarchies.
        _Trans_ScrollViewContentParent = gameObject.transform.parent.Find(_str_Trans_ScrollViewContentParent);
        _Trans_GuideItemParent = gameObject.transform.parent.Find(_str_Trans_GuideItemParent);
    }


    // Use this for initialization  
    protected override void Start()
    {
        LoadCustomWorld();

    }

    private void LoadCustomWorld()
    {
        int count = _Trans_CreateWorldsContent.childCount;
        for (int i = 0; i < count; i++)
        {
            // Always index 0: each reparented button leaves this content, so the next one takes
            // its place while i keeps counting.
            WorldButton worldbutton = _Trans_CreateWorldsContent.GetChild(0).GetComponent<WorldButton>();
            worldbutton.Context.ContextMode = GameFramework.GameStructure.GameItems.ObjectModel.GameItemContext.ContextModeType.ByNumber;
            // Numbers follow the original child order, 1 for the first button taken (as the worlds are numbered).
            worldbutton.Context.Number = i + 1;
            CustomWorld world = worldbutton.GameItem as CustomWorld;
            // The label uses the number on the CustomWorld item rather than i + 1.
            worldbutton.transform.Find("NumberName").GetComponent<Text>().text = "第" + world.number + "集";

            worldbutton.gameObject.transform.SetParent(_Trans_ScrollViewContentParent);
            // Unlock state is checked once here, so only buttons locked at load get the sound
            // handler.
            if(!worldbutton.GameItem.IsUnlocked)
            {
                Button tempBtn = worldbutton.transform.GetComponent<Button>();
                tempBtn.onClick.AddListener(
                    delegate ()
                    {
                        AudioSource source = tempBtn.GetComponentInParent<AudioSource>();
                        source.Stop();
                        source.clip = ciip;
                        source.Play();
                        // The clip is cleared after its full length; a click before then restarts
                        // it with Stop and Play.
                        DG.Tweening.DOVirtual.DelayedCall(ciip.length, delegate ()
                        {
                            source.clip = null;
                        });
                    }
                );
            }

            worldbutton.gameObject.transform.localPosition = Vector3.zero;
            // With three buttons, the first is scaled to 1.7 and the other two to 1.
            if (i == 0)
            {
                worldbutton.gameObject.transform.localScale = Vector3.one * 1.7f;
            }
            else
            {
                worldbutton.gameObject.transform.localScale = Vector3.one;
            }

        }
    }

}
