/*
 * Lazily created singleton that signs the player in to Google Play Games through Unity's Social
 * API, posts four best values from GameManager.player to four leaderboards and opens the
 * leaderboard screen. ReportScore() is the entry point: when isLogged is false it runs
 * ConnectLeaderBoard, which shows the loading panel, activates the Play Games platform and
 * authenticates. The asynchronous GPAuthCallback then reports the scores, opens the UI and hides
 * the panel. Once signed in, later calls report and show directly. GameManager.player and
 * LoadingPanel.m_LoadingPanel must both be set before the first call.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
public class LeaderBoard {
    #region//单例
    private static LeaderBoard instance;
    public static LeaderBoard Instance {
        get {
            if (instance == null) {
                instance = new LeaderBoard();
            }
            return instance;
        }
    }
    #endregion//-

    /// <summary>
    /// True only after a successful authentication callback; ConnectLeaderBoard clears it first, so
    /// a failed retry leaves it false.
    /// </summary>
    private bool isLogged;
    protected string m_HightScore_ID="YOUR_HIGHSCORE_LEADERBOARD_ID";
    protected string m_Stage_ID = "YOUR_STAGE_LEADERBOARD_ID";
    protected string m_HightScore_Classic_ID = "YOUR_HIGHSCORE_CLASSIC_LEADERBOARD_ID";
    protected string m_Stage_Classic_ID = "YOUR_STAGE_CLASSIC_LEADERBOARD_ID";

    private void ConnectLeaderBoard() {
        isLogged = false;
        //是否连接GooglePlay
        bool isConnect = CommonUtil.IsPlayServicesConnectSuccess();
        // Without Play Services the method returns before the loading panel is shown, so the
        // button press has no visible effect.
        if (!isConnect) {
            return;
        }
        //开启界面加载动画
        LoadingPanel.m_LoadingPanel.SetActive(true);
        ShowLogTool.WriteInLogQueue("加载界面状态" + LoadingPanel.m_LoadingPanel.activeSelf.ToString());
        //创建一个GP的控制器
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        // InitializeInstance must come before Activate, which makes Play Games the Social.Active
        // platform that LogIn and ReportScore go through.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
        //进行GooglePlay的相关操作，登录授权等
        LogIn();
    }

    public void LogIn() {
        ShowLogTool.WriteInLogQueue("LogIn Pass");
        Social.Active.Authenticate(Social.localUser, GPAuthCallback);
    }
    private void GPAuthCallback(bool success) {
        ShowLogTool.WriteInLogQueue("success:" + success);
        // Both branches hide the loading panel, since ConnectLeaderBoard showed it and nothing
        // else here turns it off.
        if (success) {
            isLogged = true;
            ReportScore(GameManager.player.MaxScore,m_HightScore_ID);
            ReportScore(GameManager.player.MaxStage,m_Stage_ID);
            ReportScore(GameManager.player.MaxScore_Classic, m_HightScore_Classic_ID);
            ReportScore(GameManager.player.MaxStage_Classic,m_Stage_Classic_ID);
            Social.ShowLeaderboardUI();
            LoadingPanel.m_LoadingPanel.SetActive(false);
            ShowLogTool.WriteInLogQueue("身份验证成功");
            string msg = "Username：" + Social.localUser.userName + " \n用户ID：" + Social.localUser.id + " \nIsUnderage：" + Social.localUser.underage;
            ShowLogTool.WriteInLogQueue(msg);
        } else {
            isLogged = false;
            ShowLogTool.WriteInLogQueue("身份验证失败");
            LoadingPanel.m_LoadingPanel.SetActive(false);
        }
        ShowLogTool.WriteInLogQueue("加载界面状态" + LoadingPanel.m_LoadingPanel.activeSelf.ToString());
    }
    public void ReportScore() {
        FireBaseCore.logEvent(FireBaseEvents.Play_LeaderBoard_btnClick);
        if (!isLogged) {
            ConnectLeaderBoard();
        } else {
            ReportScore(GameManager.player.MaxScore, m_HightScore_ID);
            ReportScore(GameManager.player.MaxStage, m_Stage_ID);
            ReportScore(GameManager.player.MaxScore_Classic, m_HightScore_Classic_ID);
            ReportScore(GameManager.player.MaxStage_Classic, m_Stage_Classic_ID);
            ShowLeaderboard();
        }
    }
    /// <summary>
    /// Reports one value to one leaderboard; the int fields from Player widen to long, and the
    /// callback only logs the outcome, with no retry.
    /// </summary>
    public void ReportScore(long score, string googlePlayLeaderboardID) {
        Social.ReportScore(score, googlePlayLeaderboardID, (bool success) => {
            if (success) {
                ShowLogTool.WriteInLogQueue("分数" + score + "," + googlePlayLeaderboardID + "处理成功");
            } else {
                ShowLogTool.WriteInLogQueue("分数" + score + "," + googlePlayLeaderboardID + "处理失败");
            }
        });
    }
    /// <summary>
    /// 到谷歌排行榜界面
    /// </summary>
    public void ShowLeaderboard() {
        Social.ShowLeaderboardUI();
    }
}
