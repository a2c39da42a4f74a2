/*
 * Timeline behaviour that, as its clip starts playing, picks the first level in the selected world
 * whose belongToScollViewIndex is 怪兽屋_1. It marks that level watched, stores its first scene name
 * in ToolKit.loadName, makes it the selected level and loads the "loading" scene. At graph start
 * it also resolves the exposed timeline reference.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels.ObjectModel;
using GameFramework.GameStructure.Worlds;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using XLua;

[Hotfix]
//怪兽进入怪兽屋里的timeline脚本
public class TimeLineEnterMonster : BasicPlayableBehaviour
{
    public ExposedReference<GameObject> timeline;
    private GameObject _timeline;

    public override void OnGraphStart(Playable playable)
    {
        var graph = playable.GetGraph();
        IExposedPropertyTable resolver = graph.GetResolver();
        // Exposed references can only be resolved through the graph's resolver, which is available
        // once the graph starts.
        _timeline = timeline.Resolve(resolver);
    }

    public override void OnGraphStop(Playable playable)
    {
    }

    public override void OnBehaviourPlay(Playable playable, FrameData info)
    {
        for(int i=0;i< GameManager.Instance.Worlds.Selected.Levels.Items.Length;i++)
        {
            // Every item is cast to CustomLevel; an item of another type throws
            // InvalidCastException.
            CustomLevel monsterserieslevel = (CustomLevel)GameManager.Instance.Worlds.Selected.Levels.Items[i];

            if(monsterserieslevel.belongToScollViewIndex == BelongToScollView.怪兽屋_1)
            {
                monsterserieslevel.Watched = true;
                ToolKit.loadName =monsterserieslevel.firstscenename;
                GameManager.Instance.Levels.Selected = monsterserieslevel;
                UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
                // Only the first match is handled; with no match, nothing is selected or loaded.
                break;
            }
        }
    }

    public override void OnBehaviourPause(Playable playable, FrameData info)
    {

    }
}
