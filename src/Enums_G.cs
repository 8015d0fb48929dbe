/*
 * The game's enums, with members as the scripts call them.
 */

/// <summary>
/// 刀的分组（商店分页），顺序与数据库中的KnifeGroup编号0到3一致
/// </summary>
public enum KnifeGroup
{
    apple,
    movie,
    boss,
    VIP
}

/// <summary>
/// 游戏模式：点击飞刀、滑动飞刀
/// </summary>
public enum GameMode
{
    ClassicMode,
    SlideKnifeMode
}

/// <summary>
/// 刀撞刀时的结算状态
/// </summary>
public enum OverState
{
    Continue,
    Second,
    ReContinue,
    GameOver,
    GameOver1
}

/// <summary>
/// 连击评级，从低到高；GetCurrentPercent按此顺序给出加倍比率，默认值D为最低级
/// </summary>
public enum HitGrade
{
    D,
    C,
    B,
    A,
    S,
    SS,
    SSS
}

/// <summary>
/// 弹窗点击背景时的行为
/// </summary>
public enum WindowsKind
{
    nothing,
    windowsOff
}

/// <summary>
/// 排序方式，成员名直接写进SQL的order by
/// </summary>
public enum OrderWay
{
    asc,
    desc
}

/// <summary>
/// 加载面板的状态
/// </summary>
public enum OnLoadingState
{
    Default,
    Ad
}

/// <summary>
/// 重来面板上南瓜按钮的状态
/// </summary>
public enum PumButtonState
{
    RewadrAd,
    OtherMode,
    KnifeShop,
    RemoveAd
}

/// <summary>
/// BOSS品质，值与关卡的Quality一致（0为普通）
/// </summary>
public enum BossQuality
{
    RARE = 1,
    LEGEND = 2
}

/// <summary>
/// 统计事件名
/// </summary>
public enum FireBaseEvents
{
    Play_Start,
    Play_Classic,
    Play_KnifeShopButtonClick,
    Play_VisitBtnClick,
    Play_LeaderBoard_btnClick,
    Play_ContinueBtnClick,
    Play_NoThanksBtnClick,
    Play_RestartBtnClick,
    Play_AppleRandomUnLockBtnClick,
    Play_AppleUnLockBtnClick,
    Play_MovieForAppleBtnClick,
    Play_MovieUnLockBtnClick,
    Play_OnADS_btnClick,
    Play_OnADS_ContinueAD_btnClick,
    Ad2Coin,
    Ad2Knife,
    PumpkinIncrease,
    PumpkinConsume,
    DeadInfo2
}

/// <summary>
/// 统计事件的参数名
/// </summary>
public enum ParameterName
{
    pumpkin,
    ClassicalMode,
    SlidMode
}
