/*
 * Sorts Layer objects by ascending stageId in place and links each to the next through nextStage,
 * making the list a chain; the last layer's link is left as it was, and an empty list comes back
 * unchanged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class LayerControl : IComparer<Layer>
{
    private void Awake()
    {
        // Ids 0, 3, 1, -1 sort to -1, 0, 1, 3, so layers[1] ends up with stageId 0.
        List<Layer> layers = new List<Layer> { new FbStage(0, string.Empty), new AdmobStage(3, string.Empty), new Layer(1), new Layer(-1) };
        StageSort(layers);
        ShowLogTool.Log(layers[1].stageId);
    }
    public static List<Layer> StageSort(List<Layer> stages)
    {
        stages.Sort(new LayerControl());
        for (int i = 0; i < stages.Count - 1; ++i)
        {
            stages[i].nextStage = stages[i + 1];
        }
        return stages;
    }

    /******************************************************************
    *Description: 排序比较算法
    *Date: 2017-01-06
    *prame1 : <Layer> stage1
    *prame2 : <Layer> stage2
    * ***************************************************************/
    public int Compare(Layer stage1, Layer stage2)
    {
        // Equal ids return 0, and List.Sort is not stable, so layers that share an id may come out
        // in either order.
        if (stage1.stageId > stage2.stageId)
        {
            return 1;
        }
        else if (stage1.stageId == stage2.stageId)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

}
