/*
 * When started, it finds the selected world's entry in the MonstersHouse asset and plays a first
 * clip. After waiting that clip's length in unscaled time, it hands the entry's row number to
 * DataManager.ReadNumber_New with a callback that plays a second clip. On disable it plays the
 * timeline director and, if that object is set, the Ftimeline director too.
 */
using DG.Tweening;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Worlds.ObjectModel;
using UnityEngine;
using UnityEngine.Playables;

public class MonsterOpenDoor : SingleFrameworkWithPrefab<MonsterOpenDoor>
{
    public AudioClip[] clips;
    [SerializeField] private GameObject timeline;
    [SerializeField] private GameObject Ftimeline;
    // Use this for initialization
    void Start()
    {
        MonstersHouse tempMonsterHouse = ABManager.Instance.LoadAssetBundle<MonstersHouse>("MonstersHouse", "MonstersHouse", true);
        int tableRowIndex = 0;
        World tempWorld = Singleton<GameManager>.Instance.Worlds.Selected;
        for (int tempMonsterInfoIndex = 0; tempMonsterInfoIndex < tempMonsterHouse.monsterInfos.Length; tempMonsterInfoIndex++)
        {
            if (tempMonsterHouse.monsterInfos[tempMonsterInfoIndex].worldNumber == tempWorld.number)
            {
                // Stores the index plus one so that 0 can mean no match. A match at index 2 gives
                // row 3, and a world with no entry plays nothing.
                tableRowIndex = tempMonsterInfoIndex + 1;
                break;
            }
        }
        if (tableRowIndex > 0)
        {
            Singleton<GameManager>.Instance.PlayEffect(clips[0], 1f, 1f);
            DOVirtual.DelayedCall(clips[0].length, delegate ()
            {
                DataManager.Instance.ReadNumber_New(tableRowIndex, delegate ()
                {
                    Singleton<GameManager>.Instance.PlayEffect(clips[1], 1f, 1f);
                });
            }, ignoreTimeScale: true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDisable()
    {
        if (timeline != null)
        {
            PlayableDirector timeline1 = timeline.GetComponent<PlayableDirector>();
            if (timeline1 != null)
            {
                timeline1.Play();
            }
            // Ftimeline is only checked when timeline is set, so it never plays on its own.
            if (Ftimeline != null)
            {
                PlayableDirector fakeDirector = Ftimeline.GetComponent<PlayableDirector>();
                if (fakeDirector != null)
                {
                    fakeDirector.Play();
                }
            }
        }
    }
}
