/*
 * Tracks level progress for five rooms: the constructor sorts progress infos by roomID, and
 * ProgressTable keeps, for each room level, an unlocked index in column 0 and a selected index in
 * column 1. DoRefreshDataSource rebuilds a two-level tree, with parents keyed by mode and one
 * child per level, then raises a list-refresh message. A win goes through SetProgressUnlock, which
 * may push the unlock frontier forward, move the current level through UpdateCurrentProgress and
 * SelectCurrentProgress, and adjust a per-room AI level that stays between 0 and 2. Every lookup
 * is indexed by LC_PersistentData.Instance.RoomLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LC_RoomProgressData
{
    private List<LC_ProgressTreeViewItemData> mItemDataList = new List<LC_ProgressTreeViewItemData>();

    /// <summary>
    /// One list per room level, indexed by roomID, so every roomID must be 0 to 4.
    /// </summary>
    private List<LC_RoomProgressInfo>[] roomsInfo = new List<LC_RoomProgressInfo>[5];

    /// <summary>
    /// One row per room level holding the highest unlocked index and the selected index. The
    /// constructor leaves it empty, so IsUninit reports true until rows are added.
    /// </summary>
    public List<int[]> ProgressTable;

    public int ContinuityWin;

    /// <summary>
    /// Records the frontier index passed on the last win that pushed the frontier forward; it stays
    /// int.MaxValue until then.
    /// </summary>
    public int unlockIndex = int.MaxValue;

    /// <summary>
    /// Per-room AI level, kept within 0 to 2 by SetAILevel.
    /// </summary>
    private int[] AILevel = new int[5]
    {
        1,
        1,
        1,
        1,
        1
    };

    public LC_RoomProgressData(List<LC_RoomProgressInfo> _infos)
    {
        this.roomsInfo = new List<LC_RoomProgressInfo>[5];

        this.unlockIndex = int.MaxValue;

        this.AILevel = new int[5] { 1, 1, 1, 1, 1 };
        for (int i = 0; i < this.roomsInfo.Length; i++)
        {
            this.roomsInfo[i] = new List<LC_RoomProgressInfo>();
        }

        // Levels keep their _infos order within each room; a roomID outside 0 to 4 throws.
        for (int j = 0; j < _infos.Count; j++)
        {
            this.roomsInfo[_infos[j].roomID].Add(_infos[j]);
        }

        this.ProgressTable = new List<int[]>();
    }

    public LC_ProgressTreeViewItemData GetItemDataByIndex(int index)
    {
        if (index < 0 || index >= this.mItemDataList.Count)
        {
            return null;
        }
        return this.mItemDataList[index];
    }
    public LC_ProgressItemData GetItemChildDataByIndex(int itemIndex, int childIndex)
    {
        LC_ProgressTreeViewItemData itemDataByIndex = this.GetItemDataByIndex(itemIndex);
        if (itemDataByIndex == null)
        {
            return null;
        }
        return itemDataByIndex.GetChild(childIndex);
    }
    public int TreeViewItemCount
    {
        get
        {
            return this.mItemDataList.Count;
        }
    }

    public int RoomLevel
    {
        get
        {
            var roomLevel = LC_PersistentData.Instance.RoomLevel;
            return roomLevel;
        }
    }

    public bool IsLastRoom
    {
        get
        {
            var result = LC_PersistentData.Instance.IsLastRoom;
            return result;
        }
    }

    public int TotalTreeViewItemAndChildCount
    {
        get
        {
            // Adds up the children of every parent; the number of parents is not added.
            int num = this.mItemDataList.Count;
            int num2 = 0;
            for (int i = 0; i < num; i++)
            {
                num2 += this.mItemDataList[i].ChildCount;
            }
            return num2;
        }
    }

    public void DoRefreshDataSource()
    {
        this.LogPTab();
        List<LC_RoomProgressInfo> list = this.roomsInfo[LC_PersistentData.Instance.RoomLevel];
        // An empty room sends refresh code 1 and leaves the previous tree in place.
        if (list.Count == 0)
        {
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_DoRefreshProgressListView(1));
        }
        else
        {
            this.mItemDataList.Clear();
            // A parent is created whenever the mode differs from the last parent created. For
            // example, modes A, A, B give parents A and B.
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0 || this.mItemDataList == null || this.mItemDataList.Count == 0 || this.mItemDataList[this.mItemDataList.Count - 1].name != list[i].mode)
                {
                    LC_ProgressTreeViewItemData item = new LC_ProgressTreeViewItemData();
                    item.name = list[i].mode;
                    this.mItemDataList.Add(item);
                }
            }

            // Each child goes under the first parent with its mode and takes i, its position in
            // the room list, as its id.
            for (int i = 0; i < list.Count; i++)
            {
                LC_ProgressTreeViewItemData parentItem = this.mItemDataList.First((LC_ProgressTreeViewItemData c) =>
                {
                    return c.name == list[i].mode;
                });
                LC_ProgressItemData child = new LC_ProgressItemData
                {
                    name = list[i].name,
                    mode = list[i].mode,
                    id = i
                };
                parentItem.AddChild(child);
            }
            SingleFramework<MM_Messager>.Instance.TriggerMessage(new Msg_DoRefreshProgressListView(0));
        }
    }
    public int GetProgressCount()
    {
        int result;
        if (this.IsUninit())
        {
            result = 0;
        }
        else
        {
            List<LC_RoomProgressInfo> list = this.roomsInfo[LC_PersistentData.Instance.RoomLevel];
            result = list.Count;
        }
        return result;
    }
    public int GetUnlockProgress()
    {
        int result;
        if (this.IsUninit())
        {
            result = 0;
        }
        else
        {
            // After the final level is won, this column can equal the room's level count, one past
            // the last index.
            result = this.ProgressTable[this.RoomLevel][0];
        }
        return result;
    }
    public int GetCurrentProgress()
    {
        int result;
        if (this.IsUninit())
        {
            result = 0;
        }
        else
        {
            result = this.ProgressTable[this.RoomLevel][1];
        }
        return result;
    }
    public void SetProgressUnlock(bool isWin)
    {
        if (!this.IsUninit())
        {
            // Losses and the last room change nothing here.
            if (isWin && !this.IsLastRoom)
            {
                int unlockProgress = this.ProgressTable[this.RoomLevel][0];
                // Only a win on the frontier level pushes it forward. Example: with 3 levels,
                // unlock 2 and current 2, unlock becomes 3 (capped at the count), then
                // UpdateCurrentProgress(2) moves current to 3.
                if (unlockProgress == GetCurrentProgress())
                {
                    ProgressTable[this.RoomLevel][0] = Mathf.Clamp((ProgressTable[this.RoomLevel][0] += 1), 0, this.roomsInfo[RoomLevel].Count);
                    this.UpdateCurrentProgress(unlockProgress);
                }
                // On a frontier win this is the second SetAILevel call, after the one inside
                // SelectCurrentProgress, so the AI level can rise by two.
                this.SetAILevel(isWin, unlockProgress);
            }
        }
    }

    private void UpdateCurrentProgress(int preProgress)
    {
        int num = this.GetCurrentProgress();
        // Goes ahead only when the passed frontier was a real index and not ahead of the current
        // level.
        if (!(preProgress >= this.roomsInfo[RoomLevel].Count || preProgress > num))
        {
            this.unlockIndex = preProgress;
            // Moves the current level onto the new frontier.
            this.SelectCurrentProgress(this.GetUnlockProgress());
            this.LogPTab();
        }
    }

    private void LogPTab()
    {
        // Builds "unlock,current | " for each row and writes it at error level.
        string str = string.Empty;
        for (int i = 0; i < this.ProgressTable.Count; i++)
        {
            str += string.Format("{0},{1}", this.ProgressTable[i][0], this.ProgressTable[i][1]);
            str += " | ";
        }

        UnityEngine.Debug.LogError(str);
    }
    public void SelectCurrentProgress(int id)
    {
        if (!this.IsUninit())
        {
            // Ids past the frontier are ignored, and negative ids clamp to 0.
            if (!(id > this.GetUnlockProgress() || this.IsLastRoom))
            {
                var nowProgress = ProgressTable[RoomLevel][1];
                ProgressTable[RoomLevel][1] = Mathf.Clamp(id, 0, GetUnlockProgress());
                // Runs after column 1 changes, so SetAILevel compares the new current level
                // against the one being left.
                SetAILevel(true, nowProgress);
            }
        }
    }

    private bool IsUninit()
    {
        // True when the table is null or has no row for the current room level.
        return this.ProgressTable == null || this.RoomLevel >= this.ProgressTable.Count || this.RoomLevel < 0;
    }

    public int GetAILevel()
    {
        // Reads without the IsUninit check, so RoomLevel must be 0 to 4.
        return this.AILevel[this.RoomLevel];
    }

    public void SetAILevel(bool isWin, int preProgress)
    {
        if (this.IsLastRoom)
        {
            return;
        }
        if (isWin)
        {
            int num = this.GetCurrentProgress();
            // Both indices are clamped to the room's last level because the unlock column can sit
            // one past it.
            preProgress = Mathf.Clamp(preProgress, 0, this.roomsInfo[this.RoomLevel].Count - 1);
            num = Mathf.Clamp(num, 0, this.roomsInfo[this.RoomLevel].Count - 1);
            U.L("p=========", num, preProgress);
            // Moving to a different mode resets the level to 1, while staying in the same mode
            // raises it. Example: level 2 in the same mode becomes 3, then the clamp brings it
            // back to 2.
            if (this.roomsInfo[this.RoomLevel][preProgress].mode != this.roomsInfo[this.RoomLevel][num].mode)
            {
                this.AILevel[this.RoomLevel] = 1;
            }
            else
            {
                this.AILevel[this.RoomLevel]++;
            }
        }
        else
        {
            // None of this class's calls pass false; a loss sets the level to 0.
            this.AILevel[this.RoomLevel] = 0;
        }
        this.AILevel[this.RoomLevel] = Mathf.Clamp(this.AILevel[this.RoomLevel], 0, 2);
        U.L("SetAILevel=========", this.AILevel[this.RoomLevel]);
    }

    /// <summary>
    /// 关卡是否为解锁状态
    /// </summary>
    /// <param name="id">关卡id</param>
    /// <returns>true 已解锁   false 未解锁</returns>
    public bool IsModeUnlock(int id)
    {
        // Compares the matching level's list position with the unlock column. When the table has
        // no row for this room that column reads 0, so only the first level counts as unlocked.
        // Unknown ids return false.
        int unlockProgress = this.GetUnlockProgress();
        List<LC_RoomProgressInfo> list = this.roomsInfo[this.RoomLevel];
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].modeID == id)
            {
                return i <= unlockProgress;
            }
        }
        return false;
    }
}
