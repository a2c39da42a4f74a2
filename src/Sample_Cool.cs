/*
 * Loads every sprite from an asset bundle into the inherited dicSprites map, keyed by sprite name.
 * It tracks the load through a CoroutineInfo that Init creates and whose state LoadAll sets to
 * Over.
 */
using System.Collections;
using UnityEngine;

public class Sample_Cool : Sprites_Cool<Sample_Cool>
{
    public CoroutineInfo coroutineInfo;
    public override void Init()
    {
        coroutineInfo = new CoroutineInfo(202);
        // Keeps the running coroutine's handle in the info object.
        coroutineInfo.coroutine = StartCoroutine(LoadAll());
    }

    IEnumerator LoadAll()
    {
        // The pack is read from the bundle path plus "sprites/uis". On a download error the error is
        // shown and the state is set to Over.
        string resourceAddress = GeneralVariable.AssetBundlePath + "sprites/uis";
        WWW www = new WWW(resourceAddress);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            AssetBundleRequest prefabAbr = www.assetBundle.LoadAllAssetsAsync<Sprite>();  // all
            yield return prefabAbr;
            try
            {
                if (prefabAbr.isDone)
                {
                    for (int i = 0; i < prefabAbr.allAssets.Length; i++)
                    {
                        // The id is the asset's index, so ids run from 0 in the order that
                        // allAssets returns them.
                        int id = i;
                        string name = prefabAbr.allAssets[i].name;
                        _Sprite sp = new _Sprite(id, name, prefabAbr.allAssets[i] as Sprite);
                        dicSprites.Add(name, sp);
                    }
                    coroutineInfo.coroutineState = CoroutineState.Over;
                }
            }
            catch (System.Exception ex)
            {
                // An exception while filling the map, such as Add throwing on a duplicate sprite
                // name, is shown as a tip, and coroutineState is left as it was.
                SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("error:" + ex.Message, null, "提示信息", "知道了");
            }
        }
        else
        {
            SingleFrameworkWithPrefab<ShowTip>.Instance.ShowPanelMessage("error:" + www.error, null, "提示信息", "知道了");
            coroutineInfo.coroutineState = CoroutineState.Over;
        }
    }
}
