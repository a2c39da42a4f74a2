/*
 * Plays the visual effects of seven numbered skills on Parkour_Role objects. Skill_Manger_fun maps
 * ids 1001 to 1007 onto private skill methods. Each one loads a prefab from Resources under a
 * role's transform, drives its Spine animations, and chains DOTween delayed calls that end by
 * destroying the effect. The roles' IsProtected flag is shared state: Skill_1 sets it, while
 * Skill_2 and Skill_5 read it and play the shield's defend animation through Skill_1_1 instead of
 * their own effect. Later calls find earlier effects by the "(Clone)" name that Instantiate gives
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using UnityEngine.UI;
using Spine;

public class Skill_Presentation : SingleFramework<Skill_Presentation>
{
    // 技能测试
    //在Resources目录的相对路径
    private string Path_1 = "Prefabs/Parkour_Skill/Skill_1";
    private string Path_2 = "Prefabs/Parkour_Skill/Skill_2";
    private string Path_3 = "Prefabs/Parkour_Skill/Skill_3";
    private string Path_4 = "Prefabs/Parkour_Skill/Skill_4";
    private string Path_5 = "Prefabs/Parkour_Skill/Skill_5";
    private string Path_6 = "Prefabs/Parkour_Skill/Skill_6";
    /// <summary>
    /// Skill_7 spawns the Path_7_1 prefab and Skill_7_1 spawns the Path_7_2 prefab.
    /// </summary>
    private string Path_7_1 = "Prefabs/Parkour_Skill/Skill_7_1";
    private string Path_7_2 = "Prefabs/Parkour_Skill/Skill_7_2";

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    // 技能管理器 sk_id 技能id initiate 技能发起者  target 技能目标

    public void Skill_Manger_fun(int sk_id, Parkour_Role Initiate, Parkour_Role Target, Action _action = null)
    {
        // Ids outside 1001 to 1007 do nothing. Only id 1006 receives _action, so the callback
        // never runs for any other id.
        switch (sk_id)
        {
            case 1001:  // 法术1，软绵绵
                Skill_1(Initiate, Target);
                break;
            case 1002:  // 法术2，一头雾水
                Skill_2(Initiate, Target);
                break;
            case 1003:  // 法术3，强迫攻击
                Skill_3(Initiate, Target);
                break;
            case 1004:  // 法术4，马里奥猝死
                Skill_4(Initiate, Target);
                break;
            case 1005:  // 法术5，面壁思过
                Skill_5(Initiate, Target);
                break;
            case 1006:  // 法术6，冤枉金周皇上
                Skill_6(Initiate, Target, _action);
                break;
            case 1007:  // 法术7，归零反杀
                Skill_7(Initiate, Target);
                break;
            default:
                break;

        }
    }

    // 技能Demo1 奇怪的边际

    private GameObject Load_fun(string pass, Transform parent, Vector3 Scale, Vector3 Position)
    {

        // 转成的类对象

        var Prefabs = Resources.Load(pass, typeof(GameObject));

        // 实例化对象
        GameObject Skills;
        // Instantiate names the copy after the prefab with "(Clone)" appended, for example
        // "Skill_1(Clone)", and the Find calls below look for that name.
        Skills = GameObject.Instantiate(Prefabs as GameObject);

        // 设置父物体
        Skills.transform.SetParent(parent);
        Skills.transform.localScale = Scale;
        Skills.transform.localPosition = Position;
        return Skills;

    }

    private void Skill_1(Parkour_Role Initiate, Parkour_Role Target)
    {
        //发动者出现在目标站的位置，防护土并且不可释放技能，允许移动，免疫大部分技能伤害
        if (Target.IsProtected == false)
        {
            Target.IsProtected = true;
        }

        GameObject Skills = Load_fun(Path_1, Target.transform, new Vector3(2, 2, 1), new Vector3(0, 4, 0));

        SkeletonAnimation Skills_sp = Skills.GetComponent<SkeletonAnimation>();

        Skills_sp.state.SetAnimation(0, "chuxian", false);
        // A delay of 0 queues "idle" to start as soon as "chuxian" finishes on track 0.
        Skills_sp.state.AddAnimation(0, "idle", false, 0);

        DOVirtual.DelayedCall(20, () =>
        {
            GameObject.Destroy(Skills, 0.1f);
            // Protection is cleared after 20s unless another Skill_1 shield is still on the target.
            bool stillShielded = false;
            // Destroy was given a 0.1 s delay, so this shield is still a child during the loop,
            // and the loop has to skip it explicitly.
            foreach (Transform child in Target.transform)
            {
                if (child != Skills.transform && child.name == "Skill_1(Clone)") stillShielded = true;
            }
            if (!stillShielded) Target.IsProtected = false;
        });
    }


    //发动者防御状态下，怪物发动技能时 ，会触发以下特效以及状态,Xxx 怪物免疫本次伤害，并且有概率解除防护土同时不会消耗本次技能回合
    private void Skill_1_1(Parkour_Role Initiate, Parkour_Role Target)
    {

        // 先得到 Skill_1(Clone) 的transform
        Transform Skills = Target.transform.Find("Skill_1(Clone)");

        // Plays the defend animation and then returns to idle. It neither removes the shield nor
        // clears IsProtected.
        SkeletonAnimation Skills_sp = Skills.GetComponent<SkeletonAnimation>();

        Skills_sp.state.SetAnimation(0, "fangyu", false);
        Skills_sp.state.AddAnimation(0, "idle", false, 0);
    }



    //技能Demo2 满嘴跑火车
    private void Skill_2(Parkour_Role Initiate, Parkour_Role Target)
    {
        // A protected target gets no Skill_2 effect at all, only the shield's defend animation.
        if (Target.IsProtected == true)
        {
            Skill_1_1(Initiate, Target);
        }
        else
        {

            GameObject Skills = Load_fun(Path_2, Target.transform, new Vector3(3, 3, 1), new Vector3(0, 0, 0));

            List<SkeletonAnimation> sp_list = new List<SkeletonAnimation>();

            // The code relies on child order: index 0 is the circle, 1 is the rising effect, and 2
            // is the effect shown while the target is hidden.
            for (int i = 0; i < Skills.transform.childCount; i++)
            {
                sp_list.Add(Skills.transform.GetChild(i).GetComponent<SkeletonAnimation>());
            }

            // 画圈
            sp_list[0].gameObject.SetActive(true);
            sp_list[0].state.SetAnimation(0, "animation1", false);

            // 特效升天
            DOVirtual.DelayedCall(0.5f, () =>
            {

                // Switching the object off before switching it on makes it go through enabling
                // again even if it was already active.
                sp_list[1].gameObject.SetActive(false);
                sp_list[1].gameObject.SetActive(true);
                sp_list[1].state.SetAnimation(0, "animation", false);

                // 敌人消失
                DOVirtual.DelayedCall(0.3f, () =>
                {
                    sp_list[2].gameObject.SetActive(true);
                    // The target stays invisible until Skill_2_1 re-enables its renderer. Timeline
                    // from the call: circle at 0 s, rise at 0.5 s, target hidden at 0.8 s, "jump2"
                    // at 2.0 s, and the looping question animation at 2.8 s.
                    Target.transform.GetComponent<MeshRenderer>().enabled = false;
                    sp_list[2].state.SetAnimation(0, "idle-yiwen", false);
                    DOVirtual.DelayedCall(1.2f, () =>
                    {
                        sp_list[2].state.SetAnimation(0, "jump2", false);
                        DOVirtual.DelayedCall(0.8f, () =>
                        {
                            sp_list[2].state.SetAnimation(0, "idle-yiwen", true);
                        });

                    });
                });


            });

            // 敌人出现

            DOVirtual.DelayedCall(5f, () =>
            {
                // Runs 5 s after the cast and restores the target. If the target was protected, no
                // Skill_2 clone exists, because that branch never reaches here.
                Skill_2_1(Initiate, Target);
            });
        }
    }
    //发动者防御状态下，怪物发动技能时 ，会触发以下特效以及状态,Xxx  增加一个小问号同时Xxx怪物免疫本次伤害

    //target 与 Xxx相同，initiate 与怪物相同
    private void Skill_2_1(Parkour_Role Initiate, Parkour_Role Target)
    {
        // 先得到 Skill_2(Clone) 的transform
        Transform Skills = Target.transform.Find("Skill_2(Clone)");

        // 目标出现问号
        Skills.transform.GetChild(1).gameObject.SetActive(true);
        // Replays child 1, the same rising effect used when the target vanished.
        Skills.transform.GetChild(1).GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);

        // 目标消失
        DOVirtual.DelayedCall(0.3f, () =>
        {
            Skills.transform.GetChild(2).gameObject.SetActive(false);
            Target.transform.GetComponent<MeshRenderer>().enabled = true;

            // The whole Skill_2 effect is removed only after the target's renderer is back on.
            GameObject.Destroy(Skills.gameObject, 0.1f);
        });
    }

    //技能Demo3 自信锦鲤红
    private void Skill_3(Parkour_Role Initiate, Parkour_Role Target)
    {
        // 命中 75% 若成功命中，给目标加 强制攻击  Xxx(持续1回合)

        // 技能生成

        GameObject Skills = Load_fun(Path_3, Target.transform, new Vector3(1, 1, 1), new Vector3(0, 0, 0));
        SkeletonAnimation Skills_sp = Skills.GetComponent<SkeletonAnimation>();

        // 播种子
        Skills_sp.state.SetAnimation(0, "idle-qidong", false);
        // 飘动
        DOVirtual.DelayedCall(0.45f, () =>
        {
            Skills_sp.state.SetAnimation(0, "idle-zhaozi", true);
        });

        // The effect is removed after 20 s whatever happens to the target in the meantime.
        DOVirtual.DelayedCall(20, () =>
        {
            GameObject.Destroy(Skills, 0.1f);
        });
    }

    //技能Demo4 马其顿猝死
    private void Skill_4(Parkour_Role Initiate, Parkour_Role Target)
    {
        GameObject Skills = Load_fun(Path_4, Target.transform, new Vector3(5, 5, 1), new Vector3(0, 2, 0));

        // 向前移动
        Skills.transform.DOLocalMoveX(16f, 1.5f);
        Skills.transform.DOLocalMoveY(3f, 1.5f);

        SkeletonAnimation Skills_sp = Skills.GetComponent<SkeletonAnimation>();

        // 出现 并循环 初始向前移动
        Skills_sp.state.SetAnimation(0, "idle-chuxian", false);
        Skills_sp.state.AddAnimation(0, "idle", true, 0);

        DOVirtual.DelayedCall(1.5f, () =>
        {

            // 执行闪烁动作
            Skills_sp.state.SetAnimation(0, "idle-xiaoshi", false);

            DOVirtual.DelayedCall(0.66f, () =>
            {
                GameObject.Destroy(Skills, 0.1f);
            });
        });
    }

    //技能Demo5 础面壁思过
    private void Skill_5(Parkour_Role Initiate, Parkour_Role Target)
    {
        // 技能 原地跳起， 若目标为防护土则不触发任何特效 攻击会强制被防护土承受并消失

        // 判断Target 是否有  防护土  实现巧妙，直接全部实现在防护土实现
        // 实例化技能模板

        GameObject Skills = Load_fun(Path_5, Target.transform, new Vector3(3, 3, 1), new Vector3(0, 0, 0));

        // Child order matters: 0 is the bottle, 1 is the first effect, and 2 is the second effect.
        Transform yaoshui = Skills.transform.GetChild(0);
        Transform texiao1 = Skills.transform.GetChild(1);
        Transform texiao2 = Skills.transform.GetChild(2);

        yaoshui.position = Initiate.transform.position;
        yaoshui.gameObject.SetActive(true);

        // Only the length of this vector is used, as the distance between the two roles.
        Vector3 yaoshui_target_pos = Initiate.transform.position - Target.transform.position;

        // At 0.2 s per unit, roles 10 units apart give a 2 s flight.
        float move_time = yaoshui_target_pos.magnitude * 0.2f;


        // 用瓶子的动画给人一种能量感


        yaoshui.DOLocalMove(new Vector3(0, 2f, 0), move_time, false).OnComplete(() =>
        {
            // 如果是防护土
            if (Target.IsProtected == true)
            {
                Skill_1_1(Initiate, Target);
                texiao1.gameObject.SetActive(true);

                // 瓶子破碎并且飞向敌人
                yaoshui.DOScale(new Vector3(0, 0, 0), 0.4f);

                // Shrinking and moving both last 0.4 s, so the bottle vanishes just as it reaches
                // (3, 3) and the effect is destroyed.
                yaoshui.DOLocalMove(new Vector3(3, 3, 0), 0.4f, false).SetEase(Ease.Linear).OnComplete(() =>
                {
                    texiao1.gameObject.SetActive(false);
                    GameObject.Destroy(Skills, 0.1f);
                });
            }
            else
            {
                texiao1.gameObject.SetActive(true);
                yaoshui.gameObject.SetActive(false);

                // Unprotected path: the second effect appears at 0.5 s, the first is hidden at 1
                // s, and the prefab is destroyed about 6.1 s after the bottle lands.
                DOVirtual.DelayedCall(0.5f, () =>
                {
                    texiao2.gameObject.SetActive(true);
                });

                DOVirtual.DelayedCall(1f, () =>
                {
                    texiao1.gameObject.SetActive(false);
                    DOVirtual.DelayedCall(5, () =>
                    {
                        GameObject.Destroy(Skills, 0.1f);
                    });
                });
            }

        });

    }

    //技能Demo6 困于金周
    private void Skill_6(Parkour_Role Initiate, Parkour_Role Target, Action _action)
    {
        // 技能已经完成
        Vector3 Skill_Target = new Vector3(Target.transform.localPosition.x - 1, Target.transform.localPosition.y, 0);

        // The effect is parented to the target's parent rather than the target, so it does not
        // shrink along with the target below.
        GameObject Skills = Load_fun(Path_6, Target.transform.parent, new Vector3(0.5f, 0.5f, 1), Skill_Target);

        SkeletonAnimation Skills_sp = Skills.GetComponent<SkeletonAnimation>();
        Skills_sp.state.SetAnimation(0, "luodi", false);

        DOVirtual.DelayedCall(0.9f, () =>
        {
            Skills_sp.state.SetAnimation(0, "cili", true);

            // The x value is read when this delayed call runs, 0.9 s after the cast. A target at x
            // 5 slides to x 3 while scaling to zero over 1 s.
            Target.transform.DOLocalMoveX(Target.transform.localPosition.x - 2, 1f);
            Target.transform.DOScale(Vector3.zero, 1f);

            DOVirtual.DelayedCall(1, () =>
            {
                // 卡牌变形消失
                if (_action != null)
                {
                    // The caller's callback runs about 1.9 s after the cast, once the target has
                    // fully shrunk.
                    _action();
                }
            });

        });
    }

    //怪物技能，金周冤魂束缚
    private void Skill_6_1(Parkour_Role Initiate, Parkour_Role Target)
    {
        // 先得到 Skill_6(Clone) 的transform
        Transform Skills = Target.transform.parent.Find("Skill_6(Clone)");

        SkeletonAnimation Skills_sp = Skills.GetComponent<SkeletonAnimation>();

        Skills_sp.state.SetAnimation(0, "shifang", true);

        // Undoes Skill_6's motion: 2 units back along x and up to scale 0.3 with z set to 0, both
        // over 1 s.
        Target.transform.DOLocalMoveX(Target.transform.localPosition.x + 2, 1f);
        Target.transform.DOScale(new Vector3(0.3f, 0.3f, 0), 1f);

        // 摧毁法术
        DOVirtual.DelayedCall(1, () =>
        {
            GameObject.Destroy(Skills.gameObject, 0.1f);
        });

    }

    //技能Demo7 。。。。。。
    private void Skill_7(Parkour_Role Initiate, Parkour_Role Target)
    {

        // 技能已经完成
        GameObject Skills = Load_fun(Path_7_1, Initiate.transform, new Vector3(2, 2, 1), new Vector3(3, -7, 0));

        DOVirtual.DelayedCall(0.9f, () =>
        {
            GameObject.Destroy(Skills, 0.1f);
        });
    }

    //技能Demo7第一阶段 。。。。。。
    private void Skill_7_1(Parkour_Role Initiate, Parkour_Role Target)
    {

        // The second stage spawns under the target at (11, 1) after 0.5 s and is gone about 1.4 s
        // after the call.
        DOVirtual.DelayedCall(0.5f, () =>
        {
            // 技能已经完成
            GameObject Skills = Load_fun(Path_7_2, Target.transform, new Vector3(2, 2, 1), new Vector3(11, 1, 0));

            DOVirtual.DelayedCall(0.9f, () =>
            {
                GameObject.Destroy(Skills, 0.1f);
            });
        });
    }

}
