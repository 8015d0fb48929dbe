/*
 * Base node of an ad chain: an ordering id, an ad id and a link to the next node.
 */
using UnityEngine;

public class Layer
{
    public int stageId;
    public Layer nextStage;
    public string adId;

    public Layer(int id, string adId)
    {
        stageId = id;
        this.adId = adId;
    }
    public Layer(int id)
    {
        stageId = id;
    }
}
