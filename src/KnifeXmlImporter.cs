/*
 * On Awake, reloads KnifeInfoTable from the KnifeXml file. It deletes from the table with an empty
 * condition, inserts each parsed knife in list order and reads the table back. The two logged
 * counts show whether every entry was stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class KnifeXmlImporter : MonoBehaviour
{
    
    void Awake()
    {
        List<KnifeInfo_G> knifeInfos = XMLToolScript.Instance.AnalysisKnifeXml("KnifeXml");
        Debug.Log(knifeInfos.Count);

        SQLiteKnifeInfoTableTool_G.Instance.SQLDeleteInfo("KnifeInfoTable", string.Empty);
        for (int i = 0; i < knifeInfos.Count; i++)
        {
            SQLiteKnifeInfoTableTool_G.Instance.SQLAddKnifeInfoTableInfo(knifeInfos[i]);
        }
        Dictionary<string, KnifeInfo_G> storedKnifes = SQLiteKnifeInfoTableTool_G.Instance.SQLGetAllKnifeInfoTableInfo(string.Empty);
        Debug.Log(storedKnifes.Count);
    }


}
