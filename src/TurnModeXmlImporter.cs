/*
 * On Awake, refills TurnModeTable from the turnmode XML file. It deletes with an empty condition,
 * inserts each parsed entry in list order, then logs the parsed count next to the count read back.
 */
using System.Collections.Generic;
using UnityEngine;

public class TurnModeXmlImporter : MonoBehaviour
{
 	// Use this for initialization
 	void Awake()
    {
        List<TurnModeInfo_G> assetInfo = XMLToolScript.Instance.AnalysisTurnModeXml("turnmode");

        Debug.Log(assetInfo.Count);

        SQLiteTurnModeTableTool_G.Instance.SQLDeleteInfo("TurnModeTable", string.Empty);
        for (int i = 0; i < assetInfo.Count; i++)
        {
            SQLiteTurnModeTableTool_G.Instance.SQLAddTurnModeTableInfo(assetInfo[i]);
        }
        var storedTurnModes = SQLiteTurnModeTableTool_G.Instance.SQLGetAllTurnModeInfoTableInfo(string.Empty);
        Debug.Log(storedTurnModes.Count);
    }
}
