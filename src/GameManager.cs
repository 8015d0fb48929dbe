/*
 * Loads the saved player record from the player info table once, in Awake, and keeps it in the
 * static player field, which the leaderboard, purchase and XML loading code read and write
 * directly. Each column is fetched with SelectInfo under an empty condition, turned into text and
 * parsed to the type the Player constructor expects. That constructor's parameter order and the
 * table's stored formats must therefore stay in step. Nothing in this file assigns player anywhere
 * else, so code that reads it before this Awake runs finds null.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : UIhandler {
    /// <summary>
    /// 玩家信息
    /// </summary>
	public static Player player;
	public static List<Skill> skillList;
	void Awake(){
		// Arguments are positional, so swapping two attributes feeds one column into another field
		// without any error. If a stored value is empty or not numeric, int.Parse or float.Parse
		// throws FormatException, the assignment never happens and player stays null.
		player = new Player (int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerID, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerLevel, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerKnifeCount, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerGloadCount, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerMaxScore, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerMaxStage, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerMaxScoreClassic, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerMaxStageClassic, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerAudioState, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.PlayerShakeState, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.CurrentlevelXp, string.Empty).ToString ()),
			int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.CurrentlevelAllXp, string.Empty).ToString ()),
			float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.Shield, string.Empty).ToString ()),
            float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.GameContinue, string.Empty).ToString ()),
            float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.ScoreIncrease, string.Empty).ToString ()),
            float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.GoldGua, string.Empty).ToString ()),
            float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.ADReward, string.Empty).ToString ()),
            float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.BOSSEXIncrease, string.Empty).ToString ()),
        float.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.CurrentLevelpProgress, string.Empty).ToString ()),
        SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.LastKnifeName, string.Empty).ToString (),
			(Player.ADType)int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.m_AdType, string.Empty).ToString ()),
			(Player.VipType)int.Parse (SqlPlayerInfoTableTool.Instance.SelectInfo (PlayerTable.TableAttribute.m_VipType, string.Empty).ToString ())
		);
	}
}
