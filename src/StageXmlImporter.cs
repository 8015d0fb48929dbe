/*
 * On Awake, refills StageInfoTable from the Stage XML file. It deletes with an empty condition,
 * inserts each parsed stage in order, then logs the parsed count and the count read back for
 * comparison.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageXmlImporter : MonoBehaviour
{
 	// Use this for initialization
 	void Awake()
    {
        List<StageInfo_G> assetInfo = XMLToolScript.Instance.AnalysisStageXml("Stage");

        Debug.Log(assetInfo.Count);

        SQLiteStageInfoTableTool_G.Instance.SQLDeleteInfo("StageInfoTable", string.Empty);
        for (int i = 0; i < assetInfo.Count; i++)
        {
            SQLiteStageInfoTableTool_G.Instance.SQLAddStageInfoTableInfo(assetInfo[i]);
        }
        var storedStages = SQLiteStageInfoTableTool_G.Instance.SQLGetAllStageInfoTableInfo(string.Empty);
        Debug.Log(storedStages.Count);


    }
}
