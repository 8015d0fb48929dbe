/*
 * Reads game data tables shipped as XML in StreamingAssets and turns each into typed records:
 * skills, knives, stages, turnplate modes and the player's per-level XP nodes. Each Analysis
 * method gets the text through StreamAssetsTool, selects one fixed root element and maps every
 * child node to one record by looking up its child elements by name. A missing root or child
 * element makes SelectSingleNode or the indexer return null, and the next member access throws
 * NullReferenceException; non-numeric text throws FormatException. AnalysisPlayerXml writes into
 * GameManager.player, so it must run after that field is set. Skill, at the end, keeps its level
 * in the SQL skill table rather than in memory.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

public class XMLToolScript : NormalSingleton<XMLToolScript> {

	/// <summary>
	/// Overwritten by every method with the path of the file it handles; only CreateXml writes to
	/// that path.
	/// </summary>
	private string filepath ;

	/// <summary>
	/// XmlDocument.Save replaces any existing file with a document holding just one empty root
	/// element named SkillName.
	/// </summary>
	public void CreateXml(string fileName) {
		filepath = Application.streamingAssetsPath + "/" + fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		XmlElement xmlElement = xmlDocument.CreateElement(SkillTable.TableAttribute.SkillName.ToString());
		xmlDocument.AppendChild (xmlElement);
		xmlDocument.Save(filepath);
	}
	public List<Skill> AnalysisSkillXml(string fileName) {
		filepath = Application.streamingAssetsPath + "/" + fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (StreamAssetsTool.Instance.GetTextForStreamingAssets(fileName + ".xml",true));
		XmlNode xmlNodeRoot = xmlDocument.SelectSingleNode("root");
		// ChildNodes holds every child node, so an XML comment under the root is also read as a
		// record and fails on its first lookup.
		XmlNodeList xmlNodeList = xmlNodeRoot.ChildNodes;
		List<Skill> tempList = new List<Skill> ();
		for (int i = 0; i < xmlNodeList.Count; i++) {
			Skill info = new Skill();
			info.SkillID = int.Parse(xmlNodeList[i][Skill.SkillXmlAttribute.id.ToString()].InnerText);
			info.SkillName = xmlNodeList[i][Skill.SkillXmlAttribute.name.ToString()].InnerText;
			info.MaxLevel = int.Parse(xmlNodeList[i][Skill.SkillXmlAttribute.maxlevel.ToString()].InnerText);
			info.UnlockForPlayerLevel = int.Parse(xmlNodeList[i][Skill.SkillXmlAttribute.unlocklevel.ToString()].InnerText);
			// The per-level gain and price entries are kept as raw XmlNodeLists and are left
			// unparsed here.
			info.levelgain = xmlNodeList[i][Skill.SkillXmlAttribute.levelgain.ToString()].ChildNodes;
			info.levelPrice = xmlNodeList[i][Skill.SkillXmlAttribute.levelPrice.ToString()].ChildNodes;
			info.Describe = xmlNodeList[i][Skill.SkillXmlAttribute.describe.ToString()].InnerText;
			tempList.Add(info);
		}
		return tempList;
	}
	public List<KnifeInfo_G> AnalysisKnifeXml(string fileName) {
		filepath = Application.streamingAssetsPath + "/" + fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (StreamAssetsTool.Instance.GetTextForStreamingAssets(fileName + ".xml",true));
		XmlNode xmlNodeRoot = xmlDocument.SelectSingleNode("allKnives");
		XmlNodeList xmlNodeList = xmlNodeRoot.ChildNodes;
		List<KnifeInfo_G> tempList = new List<KnifeInfo_G> ();
		// Declared outside the loop, so an unrecognised group number keeps the previous knife's
		// group. For example, groups 2 then 7 give boss twice, and an unknown group on the first
		// knife gives apple.
		KnifeGroup knifeGroup = KnifeGroup.apple;
		for (int i = 0; i < xmlNodeList.Count; i++) {
			bool isUnLock;
			// Only the exact text TRUE unlocks; true or 1 counts as locked.
			if (xmlNodeList [i]["KnifeUnLock"].InnerText == "TRUE") {
				isUnLock = true;
			} else {
				isUnLock = false;
			}
			switch (int.Parse (xmlNodeList [i] ["KnifeGroup"].InnerText)) {
			case 0:
				knifeGroup = KnifeGroup.apple;
				break;
			case 1:
				knifeGroup = KnifeGroup.movie;
				break;
			case 2:
				knifeGroup = KnifeGroup.boss;
				break;
			case 3:
				knifeGroup = KnifeGroup.VIP;
				break;
			default:
				break;
			}
			KnifeInfo_G knifeInfo = new KnifeInfo_G (
			                           xmlNodeList [i] ["KnifeName"].InnerText,
			                           new Vector3 (float.Parse (xmlNodeList [i] ["KnifePage"].InnerText),
				float.Parse (xmlNodeList [i] ["KnifeRow"].InnerText),
				float.Parse (xmlNodeList [i] ["KnifeColumn"].InnerText)),
			                           isUnLock,
			                           xmlNodeList [i] ["KnifeShadowName"].InnerText,
			                           xmlNodeList [i] ["KnifeImageName"].InnerText,
			                           knifeGroup,
			                           int.Parse(xmlNodeList [i] ["KnifeApplePrice"].InnerText),
			                           int.Parse(xmlNodeList [i] ["KnifeMoviePrice"].InnerText)
			);
			tempList.Add (knifeInfo);
		}
		return tempList;
	}
	public void AnalysisPlayerXml(string fileName) {
		filepath = Application.streamingAssetsPath + "/" + fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (StreamAssetsTool.Instance.GetTextForStreamingAssets(fileName + ".xml",true));
		XmlNode xmlnodeRoot = xmlDocument.SelectSingleNode ("Playerlevel");
		XmlNodeList xmlnodeList = xmlnodeRoot.ChildNodes;
		// Only the first child of the Playerlevel root is used; its child nodes become the XP
		// table, kept as a live XmlNodeList.
		GameManager.player.EXPerLevel = xmlnodeList [0].ChildNodes;
	}
	public List<StageInfo_G> AnalysisStageXml(string fileName) {
		filepath = Application.streamingAssetsPath + "/" + fileName + ".xml";
		string xmlname = fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (StreamAssetsTool.Instance.GetTextForStreamingAssets(xmlname,true));
		XmlNode xmlNodeRoot = xmlDocument.SelectSingleNode("allStages");
		XmlNodeList xmlNodeList = xmlNodeRoot.ChildNodes;
		List<StageInfo_G> tempList = new List<StageInfo_G> ();
		for (int i = 0; i < xmlNodeList.Count; i++) {
			bool isboss;
			// Only the exact text 0 means false; any other text, including empty or false, makes
			// the stage a boss.
			if (xmlNodeList [i] ["IsBoss"].InnerText == "0") {
				isboss = false;
			} else {
				isboss = true;
			}
			bool isUnLock;
			// Same rule for UnLock: only 0 locks the stage.
			if (xmlNodeList [i] ["UnLock"].InnerText == "0") {
				isUnLock = false;
			} else {
				isUnLock = true;
			}
			// BossColor holds four channel values joined by underscores, such as 1_0.5_0_1 giving
			// Color(1, 0.5, 0, 1). Fewer than four parts throws IndexOutOfRangeException, and
			// extra parts are ignored.
			string bossColorText = xmlNodeList [i] ["BossColor"].InnerText;
			Color bosscolor = new Color (
				                   float.Parse (bossColorText.Split ('_') [0], CultureInfo.InvariantCulture),
				                   float.Parse (bossColorText.Split ('_') [1], CultureInfo.InvariantCulture),
				                   float.Parse (bossColorText.Split ('_') [2], CultureInfo.InvariantCulture),
				                   float.Parse (bossColorText.Split ('_') [3], CultureInfo.InvariantCulture)
			                   );
			StageInfo_G info = new StageInfo_G (
				                   xmlNodeList [i] ["StageName"].InnerText,
				                   int.Parse (xmlNodeList [i] ["VicTuryKnifeCount"].InnerText),
				                   xmlNodeList [i] ["TurnplateTurnMode"].InnerText,
				                   xmlNodeList [i] ["TurnplateImageName"].InnerText,
				                   xmlNodeList [i] ["TurnplateOtherMode"].InnerText,
				                   xmlNodeList [i] ["NextStageName"].InnerText,
				                   isboss,
				                   int.Parse (xmlNodeList [i] ["EXP"].InnerText),
				                   int.Parse (xmlNodeList [i] ["Prize"].InnerText),
				                   isUnLock,
				                   xmlNodeList [i] ["BossKnifeName"].InnerText,
				                   int.Parse (xmlNodeList [i] ["Quality"].InnerText),
				                   float.Parse (xmlNodeList [i] ["Boxdrop"].InnerText, CultureInfo.InvariantCulture),
				                   new Vector2 (float.Parse (xmlNodeList [i] ["WhiteBoxWeight"].InnerText, CultureInfo.InvariantCulture), float.Parse (xmlNodeList [i] ["BlueBoxWeight"].InnerText, CultureInfo.InvariantCulture)),
				xmlNodeList [i] ["TurnplateShakeImageName"].InnerText,
				xmlNodeList [i] ["HitAudioClipName"].InnerText,
				                   bosscolor
			                   );
			tempList.Add (info);
		}
		return tempList;
	}
	public List<OtherModeInfo_G> AnalysisOtherModeXml(string fileName) {
		filepath = Application.streamingAssetsPath +"/"+fileName+".xml";
		string xmlname = fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (StreamAssetsTool.Instance.GetTextForStreamingAssets(xmlname,true));
		XmlNode xmlNodeRoot = xmlDocument.SelectSingleNode("allOtherMode");
		XmlNodeList xmlNodeList = xmlNodeRoot.ChildNodes;
		List<OtherModeInfo_G> tempList = new List<OtherModeInfo_G> ();
		for (int i = 0; i < xmlNodeList.Count; i++) {
			// Position lists stay as raw strings here; only the counts are parsed.
			OtherModeInfo_G info = new OtherModeInfo_G (
				                       xmlNodeList [i] ["name"].InnerText,
				int.Parse( xmlNodeList[i]["knifecount"].InnerText), 
				xmlNodeList [i] ["knifepos"].InnerText,
				int.Parse( xmlNodeList[i]["applecount"].InnerText), 
				                       xmlNodeList [i] ["applepos"].InnerText
			                       );
			
			tempList.Add (info);
		}
		return tempList;
	}
	public List<TurnModeInfo_G> AnalysisTurnModeXml(string fileName) {
		filepath = Application.streamingAssetsPath +"/"+fileName+".xml";
		string xmlname = fileName + ".xml";
		XmlDocument xmlDocument = new XmlDocument ();
		xmlDocument.LoadXml (StreamAssetsTool.Instance.GetTextForStreamingAssets(xmlname,true));
		XmlNode xmlNodeRoot = xmlDocument.SelectSingleNode("allTurnModes");
		XmlNodeList xmlNodeList = xmlNodeRoot.ChildNodes;
		List<TurnModeInfo_G> tempList = new List<TurnModeInfo_G> ();
		for (int i = 0; i < xmlNodeList.Count; i++) {
			TurnModeInfo_G info = new TurnModeInfo_G (
				                       xmlNodeList [i] ["TurnModeName"].InnerText,
				                       xmlNodeList [i] ["TurnMode"].InnerText
			                       );

			tempList.Add (info);
		}
		return tempList;
	}
}
/// <summary>
/// Plain skill record filled by AnalysisSkillXml, except that SkillLevel is stored in the SQL skill
/// table.
/// </summary>
public class Skill {
	public enum Levelgain{
		skillgain
	}
	public enum LevelPrice{
		skillcost
	}
	/// <summary>
	/// Member names are used through ToString as the XML element names, so renaming one breaks
	/// AnalysisSkillXml.
	/// </summary>
	public enum SkillXmlAttribute {
		id,
		name,
		describe,
		maxlevel,
		unlocklevel,
		levelPrice,
		levelgain
	}
	public int UnLock;
	public int SkillID;
	private int _skilllevel;
	/// <summary>
	/// Each read queries the table again, so _skilllevel only mirrors the last read or write, and
	/// every access costs a query. The condition is built from the enum name, so SkillID 3 gives
	/// SkillID = 3; SkillID must be set before the level is used.
	/// </summary>
	public int SkillLevel {
		get {
			_skilllevel = int.Parse(SqlSkillInforTableTool.Instance.SelectInfo (SkillTable.TableAttribute.SkillLevel, SkillTable.TableAttribute.SkillID +" = "+ SkillID).ToString ());
			return _skilllevel;
		}
		set {
			_skilllevel = value;
			SqlSkillInforTableTool.Instance.UpdateInfo (SkillTable.TableAttribute.SkillLevel, _skilllevel, SkillTable.TableAttribute.SkillID +" = "+ SkillID);
		}
	}
	public string SkillName;
	/// <summary>
	/// 当前技能升级需要花费的钻石数
	/// </summary>
	public int CurrentLevelPrice;
	public int MaxLevel;
	public int UnlockForPlayerLevel;
	public string Describe;
	public XmlNodeList levelgain;
	public XmlNodeList levelPrice;
}
