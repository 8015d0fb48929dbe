using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads game data at startup and keeps it in shared dictionaries. Awake counts launches in the
/// new-player table. On the run where the stored count is 1, it copies knife counts, turn modes and
/// knife positions from bundled XML into the SQLite tables. It then loads knives, stages and modes
/// from SQLite and sorts knives into apple groups and unlocked movie, boss and VIP sets. Start
/// fills the shop progress sliders from those sets. Update handles the Escape key.
/// </summary>
public class GameController_G : MonoBehaviour
{
	public static GameController_G Instance;
	public Dictionary<string, KnifeInfo_G> allKnifes;
	public Dictionary<string, StageInfo_G> allStages;
	/// <summary>
	/// The outer key is the truncated x of a knife's knifePos. The inner key is the knife name.
	/// </summary>
	public Dictionary<int, Dictionary<string, KnifeInfo_G>> allLockAppleKnifes;
	public Dictionary<int, Dictionary<string, KnifeInfo_G>> allAppleKnifes;
	public Dictionary<string, KnifeInfo_G> allUnLockMovieKnifes;
	public Dictionary<string, KnifeInfo_G> allUnLockBossKnifes;
	public Dictionary<string, KnifeInfo_G> allUnLockVipKnifes;
	public Dictionary<string, OtherModeInfo_G> allOtherMode;
	public Dictionary<string, TurnModeInfo_G> allTurnMode;


	void Awake()
	{
		Instance = this;
		Input.multiTouchEnabled = false;
		Application.runInBackground = false;
		// The launch count sits in the EnterGameIndex column of the new-player table.
		int enterGameIndex = SQLiteNewPlayerGuideTableTool_G.Instance.SQLGetOneInfo("EnterGameIndex", "");
		// The comparison uses the value before the increment. A stored 1 runs the XML sync and
		// then writes 2. A stored 0 skips the sync and writes 1. So the sync runs only on the
		// launch that reads 1.
		if (enterGameIndex++ == 1)
		{
			List<StageInfo_G> xmlStages = NormalSingleton<XMLToolScript>.Instance.AnalysisStageXml("NewStage");
			List<TurnModeInfo_G> xmlTurnModes = NormalSingleton<XMLToolScript>.Instance.AnalysisTurnModeXml("Newturnmode");
			List<OtherModeInfo_G> xmlOtherModes = NormalSingleton<XMLToolScript>.Instance.AnalysisOtherModeXml("NewOtherMode");
			for (int i = 0; i < xmlStages.Count; i++)
			{
				// Each row is matched by its StageName, quoted through StringToSQLString, and only
				// VictoryKnifeCount is overwritten.
				SQLiteStageInfoTableTool_G.Instance.SQLUpdateStageInfoTableInfo("VictoryKnifeCount", xmlStages[i].victoryKnifeCount, string.Format("{0} = {1}", "StageName", SQLiteTool_G.Instance.StringToSQLString(xmlStages[i].stageName)));
			}
			for (int i = 0; i < xmlTurnModes.Count; i++)
			{
				SQLiteTurnModeTableTool_G.Instance.SQLUpdateTurnModeInfoTableInfo("TurnMode", xmlTurnModes[i].turnMode, string.Format("{0} = {1}", "TurnModeName", SQLiteTool_G.Instance.StringToSQLString(xmlTurnModes[i].turnModeName)));
			}
			for (int i = 0; i < xmlOtherModes.Count; i++)
			{
				// Two separate updates on the same name filter write both the knife count and the
				// knife positions.
				SQLiteOtherModeTableTool_G.Instance.SQLUpdateOtherModeInfoTableInfo("OtherModeKnifeCount", xmlOtherModes[i].knifeCount, string.Format("{0} = {1}", "OtherModeName", SQLiteTool_G.Instance.StringToSQLString(xmlOtherModes[i].name)));
				SQLiteOtherModeTableTool_G.Instance.SQLUpdateOtherModeInfoTableInfo("OtherModeKnifePos", xmlOtherModes[i].knifePos, string.Format("{0} = {1}", "OtherModeName", SQLiteTool_G.Instance.StringToSQLString(xmlOtherModes[i].name)));
			}
		}
		// The incremented count is written back on every launch, whether or not the sync ran.
		SQLiteNewPlayerGuideTableTool_G.Instance.SQLUpdateNewPlayerTableInfo("EnterGameIndex", enterGameIndex, "");
		allKnifes = SQLiteKnifeInfoTableTool_G.Instance.SQLGetAllKnifeInfoTableInfo("");
		allStages = SQLiteStageInfoTableTool_G.Instance.SQLGetAllStageInfoTableInfo("");
		allOtherMode = SQLiteOtherModeTableTool_G.Instance.SQLGetAllOtherModeInfoTableInfo("");
		allTurnMode = SQLiteTurnModeTableTool_G.Instance.SQLGetAllTurnModeInfoTableInfo("");
		allUnLockMovieKnifes = new Dictionary<string, KnifeInfo_G>();
		allUnLockBossKnifes = new Dictionary<string, KnifeInfo_G>();
		allUnLockVipKnifes = new Dictionary<string, KnifeInfo_G>();
		allLockAppleKnifes = new Dictionary<int, Dictionary<string, KnifeInfo_G>>();
		allAppleKnifes = new Dictionary<int, Dictionary<string, KnifeInfo_G>>();
		// Only group key 0 is created. Every apple knife's knifePos.x must truncate to an existing
		// key for the indexer on the next lines to find its group.
		for (int j = 0; j < 1; j++)
		{
			allLockAppleKnifes.Add(j, new Dictionary<string, KnifeInfo_G>());
			allAppleKnifes.Add(j, new Dictionary<string, KnifeInfo_G>());
		}
		// Knives are visited by position through GetValueInDicByIndex. Add throws on a duplicate
		// knife name within one target dictionary.
		for (int i = 0; i < allKnifes.Count; i++)
		{
			KnifeInfo_G knife = KnifeShopButtonsEventController_G.GetValueInDicByIndex(allKnifes, i);
			// Apple knives are kept whether locked or not, and locked ones also go into
			// allLockAppleKnifes. For the other groups, only unlocked knives are collected.
			if (knife.knifeGroup == KnifeGroup.apple)
			{
				allAppleKnifes[(int)knife.knifePos.x].Add(knife.knifeName, knife);
				if (!knife.UnLock)
				{
					allLockAppleKnifes[(int)knife.knifePos.x].Add(knife.knifeName, knife);
				}
			}
			else if (knife.knifeGroup == KnifeGroup.movie && knife.UnLock)
			{
				allUnLockMovieKnifes.Add(knife.knifeName, knife);
			}
			else if (knife.knifeGroup == KnifeGroup.boss && knife.UnLock)
			{
				allUnLockBossKnifes.Add(knife.knifeName, knife);
			}
			else if (knife.knifeGroup == KnifeGroup.VIP && knife.UnLock)
			{
				allUnLockVipKnifes.Add(knife.knifeName, knife);
			}
		}
	}

	void Start()
	{
		// Each group is shown out of 16. For example, 4 unlocked movie knives set the slider to
		// 0.25 and the label to "4/16". Child 3 of each slider holds the label Text.
		UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieProgressSlider_FW").GetComponent<Slider>().value = (float)allUnLockMovieKnifes.Count / GameSettingConst_G._KNIFE_ALLMOVIEKNIFE_count;
		UIManager_G.instance.GetWidget("KnifeShopPanel_P", "MovieProgressSlider_FW").transform.GetChild(3).GetComponent<Text>().text = Instance.allUnLockMovieKnifes.Count + "/" + GameSettingConst_G._KNIFE_ALLMOVIEKNIFE_count;
		UIManager_G.instance.GetWidget("KnifeShopPanel_P", "BossProgressSlider_FW").GetComponent<Slider>().value = (float)allUnLockBossKnifes.Count / GameSettingConst_G._KNIFE_ALLBOSSKNIFE_count;
		UIManager_G.instance.GetWidget("KnifeShopPanel_P", "BossProgressSlider_FW").transform.GetChild(3).GetComponent<Text>().text = Instance.allUnLockBossKnifes.Count + "/" + GameSettingConst_G._KNIFE_ALLBOSSKNIFE_count;
		UIManager_G.instance.GetWidget("KnifeShopPanel_P", "VIPProgressSlider_FW").GetComponent<Slider>().value = (float)allUnLockVipKnifes.Count / GameSettingConst_G._KNIFE_ALLVIPKNIFE_count;
		UIManager_G.instance.GetWidget("KnifeShopPanel_P", "VIPProgressSlider_FW").transform.GetChild(3).GetComponent<Text>().text = Instance.allUnLockVipKnifes.Count + "/" + GameSettingConst_G._KNIFE_ALLVIPKNIFE_count;
		// On quit, the last unlocked knife's name is saved. It is read through SelectFrameMove_G
		// and that knife's click component.
		Application.quitting += () =>
		{
			GameManager.player.LastKnifeName = SelectFrameMove_G.Instance.lastUnLockKnifeTra.GetComponent<KnifeImageClickEvent_G>().currentKnife.knifeName;
		};
	}
	//判断退出窗口
	void Update()
	{
		// The loop ends with the highest-indexed active child, which is treated as the top window.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			int topIndex = -1;
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.activeSelf)
				{
					topIndex = transform.GetChild(i).GetSiblingIndex();
				}
			}
			// The quit dialog opens only when that top index equals the main panel's sibling
			// index.
			if (topIndex == UIManager_G.instance.GetWidget("MainPanel_P", "MainPanel_P").transform.GetSiblingIndex())
			{
				PopUpWindowsController_G.instance.PopUpWindows("QuitGamePanel_P", WindowsKind.windowsOff);
			}
		}
	}
}
