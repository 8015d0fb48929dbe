/*
 * On Awake, reloads OtherModeTable from the OtherMode XML file. It runs a delete with an empty
 * condition, then inserts each parsed entry in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class OtherModeXmlImporter : MonoBehaviour
{
 	// Use this for initialization
 	void Awake()
    {
        List<OtherModeInfo_G> assetInfo = XMLToolScript.Instance.AnalysisOtherModeXml("OtherMode");

        Debug.Log(assetInfo.Count);

        SQLiteOtherModeTableTool_G.Instance.SQLDeleteInfo("OtherModeTable", string.Empty);
        for (int i = 0; i < assetInfo.Count; i++)
        {
            SQLiteOtherModeTableTool_G.Instance.SQLAddOtherModeTableInfo(assetInfo[i]);
        }
        // Reading the table back after the inserts lets the second logged count be compared with
        // the parsed count.
        var storedOtherModes = SQLiteOtherModeTableTool_G.Instance.SQLGetAllOtherModeInfoTableInfo(string.Empty);
        Debug.Log(storedOtherModes.Count);
    }
}
