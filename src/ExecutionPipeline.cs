/*
 * Runs a custom Awake/Start pass over scene components implementing IExecOrder, sorted by
 * ExecuteOrderNum. Every UniteAwake finishes before any UniteStart begins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;


#region pipeline

public interface IExecOrder
{
    /// <summary>
    /// 插入执行管线的顺序
    /// </summary>
    int ExecuteOrderNum { get; set; }
    /// <summary>
    /// 类似于unity的Awake
    /// </summary>
    void UniteAwake();
    /// <summary>
    /// 类似于unity的Start
    /// </summary>
    void UniteStart();

}
#endregion
public class ExecutionPipeline : SingleFramework<ExecutionPipeline>
{
    public List<IExecOrder> lstExecuteOrders = new List<IExecOrder>();
    protected override void Awake()
    {
        GetPipelineLstInfo();
        ExecutingPipeline();
    }
    private void GetPipelineLstInfo()
    {
        var lst = SingleFramework<C_FindObjectsEX>.Instance.FindMonoBehavioursWithT<IExecOrder>();

        for (int i = 0; i < lst.Count; i++)
        {
            var pipelines = lst[i].GetComponents<IExecOrder>();
            for (int j = 0; j < pipelines.Length; j++)
            {
                // Duplicates are removed by type name, so only the first component of each class
                // is kept, even across different GameObjects.
                if (!lstExecuteOrders.Exists(X => X.GetType().Name == pipelines[j].GetType().Name))
                {
                    lstExecuteOrders.Add(pipelines[j]);
                }
            }
        }
    }

    public void ExecutingPipeline()
    {
        // Sorts in descending order, so an item with 10 runs before one with 5. List.Sort is not
        // stable, so items with equal numbers have no set order.
        lstExecuteOrders.Sort((x, y) => y.ExecuteOrderNum - x.ExecuteOrderNum);
        lstExecuteOrders.ForEach(X => X.UniteAwake());
        lstExecuteOrders.ForEach(X => X.UniteStart());
    }
}
