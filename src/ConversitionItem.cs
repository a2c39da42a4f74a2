/*
 * Merges the lines of several speakers into one conversation in turn order. Each DialogRoleInfo
 * splits a '|'-separated string into SentenceItems stamped with its id, name and picture.
 * ConversitionItem then takes one sentence from each non-empty role per pass into queueSentence,
 * which empties the roles' own queues.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ConversitionItem
{
    public List<DialogRoleInfo> lstRoles;
    public Queue<SentenceItem> queueSentence;

    public bool? result = null;
    public bool IsShowResultBtn;

    public bool isUseBg = false;
    public Sprite BgImg = null;

    public Dlg_ResultConversition _dlg_Result;

    public ConversitionItem(bool isShowResultBtn = false, Dlg_ResultConversition dlg_Result = null, params DialogRoleInfo[] roles)
    {
        lstRoles = new List<DialogRoleInfo>();
        lstRoles.Clear();
        for (int i = 0; i < roles.Length; i++)
        {
            lstRoles.Add(roles[i]);
        }
        // Must run after lstRoles is filled. For roles A "a1|a2" and B "b1" the queue becomes a1,
        // b1, a2.
        SplitConversition();
        this.IsShowResultBtn = isShowResultBtn == true ? true : false;
        this._dlg_Result = dlg_Result;
    }


    //拆分所有role的台词树
    public void SplitConversition()
    {
        // A new queue replaces any earlier one, and the roles are already drained, so a second
        // call leaves it empty.
        queueSentence = new Queue<SentenceItem>();
        while (true)
        {
            EmptyCounter = 0;
            for (int i = 0; i < lstRoles.Count; i++)
            {
                if (lstRoles[i].isEmpty)
                {
                    EmptyCounter++;
                }
                else
                {
                    this.queueSentence.Enqueue(lstRoles[i].DeQueueContent());
                }
            }
            // The loop stops only after a pass in which every role was empty. With no roles, 0 >=
            // 0 ends it at once.
            if (EmptyCounter >= lstRoles.Count)
            {
                break;
            }
        }
    }
    int EmptyCounter;
}


public class DialogRoleInfo
{
    public int roleID;
    public string name;
    public Sprite photoImg;
    public Queue<SentenceItem> content;
    public int posFlag;
    public DialogRoleInfo(int rID, string rName, Sprite rPhotoImg, string allSentenceItem)
    {
        content = new Queue<SentenceItem>();
        roleID = rID;
        name = rName;
        photoImg = rPhotoImg;
        // Split always gives at least one piece, so "" makes one empty sentence and "a||b" makes
        // three.
        string[] arrSentences = allSentenceItem.Split('|');
        for (int i = 0; i < arrSentences.Length; i++)
        {
            SentenceItem sItem = new SentenceItem();
            sItem.sid = rID;
            sItem.name = rName;
            sItem.photoImg = rPhotoImg;
            sItem.Sentence = arrSentences[i];
            content.Enqueue(sItem);
        }
    }
    public bool isEmpty
    {
        get
        {
            if (content.Count == 0)
                return true;
            else
                return false;
        }
    }
    public SentenceItem DeQueueContent()
    {
        return this.content.Dequeue();
    }
}

public class SentenceItem
{
    public int sid;
    public string name;
    public Sprite photoImg;
    public string Sentence;
    public int posFlag;
}
