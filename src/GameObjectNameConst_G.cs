// 宏定义，在声明窗口布局的时候，可以通过下方宏定义的名字来代替字符串

/// <summary>
/// 游戏内的各种预定值宏定义
/// </summary>
public class GameObjectNameConst_G
{
	#region 界面元素的路径名
	// --------------------------------界面布局----------------------------------

	public const string _UI_MAIN_PANEL_PATH_panel = "MainPanel_P";//主界面布局路径

	/// <summary>
	/// Holds the same text as _UI_MAIN_PANEL_PATH_panel. Each is a separate const, so editing one
	/// leaves the other unchanged, and the two must be kept equal by hand. The value ends with
	/// "_P", the suffix stored in _ENDSWITH_P_panel for sub panels. Eight widget path constants in
	/// this class use "MainPanel_P" as their whole path. Renaming the panel therefore means editing
	/// the settings, best stage, best score, current knife, classic play, slide play, skill and
	/// shop button paths as well.
	/// </summary>
	public const string _UI_MAIN_PANEL_NAME_panel = "MainPanel_P";//主界面布局名称

	/// <summary>
	/// This path is one segment with no '/' separator. Widget paths go deeper by adding this panel
	/// name as the first segment. For example, "ShopPageSelectPanel_P/Apple Knife_SW" adds a "_SW"
	/// segment after it. Six values in this class contain this exact string: the back button path
	/// and the five progress paths. A rename has to be copied into all six.
	/// </summary>
	public const string _UI_SHOPPAGESELECT_PANEL_PATH_panel = "ShopPageSelectPanel_P";//商店选择界面路径

	/// <summary>
	/// The five progress widgets under this panel (apple, video, BOSS, VIP and pack) all use the
	/// same name "Progress_FW". They differ only by the "_SW" segment in their paths. The name on
	/// its own therefore points to no single widget, and only the path and name together pick one
	/// out.
	/// </summary>
	public const string _UI_SHOPPAGESELECT_PANEL_NAME_panel = "ShopPageSelectPanel_P";//商店选择界面名称

	/// <summary>
	/// The knife shop panel name is the most reused value in the class. It is the whole path for
	/// the current knife image, the unlock buttons, the BOSS image, the random and video apple
	/// buttons, the three progress sliders and the back button. It is also the first segment of the
	/// six "KnifeShopPanel_P/Header_SW" paths.
	/// </summary>
	public const string _UI_KNIFESHOP_PANEL_PATH_panel = "KnifeShopPanel_P";//商店界面路径

	/// <summary>
	/// This is equal to _UI_KNIFESHOP_PANEL_PATH_panel and to _UI_KNIFESHOP_HEADER_PATH_subManager.
	/// That makes three constants carrying "KnifeShopPanel_P", and all three must change together.
	/// </summary>
	public const string _UI_KNIFESHOP_PANEL_NAME_panel = "KnifeShopPanel_P";//商店界面名称

	/// <summary>
	/// The constant is named for a player skill panel, but its value is "LevelPanel_P". Any lookup
	/// uses the value, so this string must match an object actually named "LevelPanel_P", whatever
	/// the constant name suggests.
	/// </summary>
	public const string _UI_PLAYERSKILL_PANEL_PATH_panel = "LevelPanel_P";//技能界面路径

	/// <summary>
	/// This holds the same "LevelPanel_P" as the path constant above it. No widget constant in this
	/// class uses "LevelPanel_P" as its path.
	/// </summary>
	public const string _UI_PLAYERSKILL_PANEL_NAME_panel = "LevelPanel_P";//技能界面名称

	/// <summary>
	/// Seven widget pairs in this class use "StagePanel_P" as their whole path: knife count
	/// background, score, stage head, current stage name, grade circle, slider line and slider
	/// limit. Changing this value alone leaves those seven paths pointing at the old name.
	/// </summary>
	public const string _UI_STAGE_PANEL_PATH_panel = "StagePanel_P";//选关界面路径

	/// <summary>
	/// Widget names under this panel, such as "Score_FW", "StageHead_FW" and "CurrentStage_FW",
	/// appear again under the continue, restart and BOSS panels. The panel path is the only part
	/// that tells those widgets apart.
	/// </summary>
	public const string _UI_STAGE_PANEL_NAME_panel = "StagePanel_P";//选关界面名称

	/// <summary>
	/// Six widget pairs use "ContinuePanel_P" as their path: stage head, current stage name, score,
	/// timer, continue button and restart button. The stage head constant is spelled _PATN_ rather
	/// than _PATH_. A search for PATH alone misses it, and several other path constants in the
	/// class share that spelling.
	/// </summary>
	public const string _UI_CONTINUE_PANEL_PATH_panel = "ContinuePanel_P";//继续界面路径

	/// <summary>
	/// The restart button here is named "ReStartButton_FW", with a capital S. The restart panel's
	/// button uses the same string. Lookups compare the exact text, so that casing must be kept.
	/// </summary>
	public const string _UI_CONTINUE_PANEL_NAME_panel = "ContinuePanel_P";//继续界面名称

	/// <summary>
	/// Nine widget pairs use "RestartPanel_P" as their path, more than any other panel except the
	/// knife shop. They are the home, score, stage, share, video, restart, knife shop, visit and
	/// rank widgets. The home button's path constant is spelled _PATN_.
	/// </summary>
	public const string _UI_RESTART_PANEL_PATH_panel = "RestartPanel_P";//重来界面路径

	/// <summary>
	/// This holds the same "RestartPanel_P" as the path constant above. Its "Score_FW" and
	/// "Stage_FW" children have the same names as widgets on the stage and main panels.
	/// </summary>
	public const string _UI_RESTART_PANEL_NAME_panel = "RestartPanel_P";//重来界面名称

	/// <summary>
	/// No widget path constant in this class uses "SkillTouchPanel_P". This panel pair is the only
	/// place that string appears.
	/// </summary>
	public const string _UI_SKILLTOUCH_PANEL_PATH_panel = "SkillTouchPanel_P";//技能按钮界面路径

	/// <summary>
	/// This holds the same "SkillTouchPanel_P" as the path constant above, ending with the "_P"
	/// panel suffix.
	/// </summary>
	public const string _UI_SKILLTOUCH_PANEL_NAME_panel = "SkillTouchPanel_P";//技能按钮界面名称

	/// <summary>
	/// The value is spelled "IsBoosPanel_P", while the constant name says BOSS. All four BOSS panel
	/// widget paths (special boss image, stage head, score and head text) carry the same spelling.
	/// Any edit must change all five values together, or lookups will stop matching.
	/// </summary>
	public const string _UI_ISBOSS_PANEL_PATH_panel = "IsBoosPanel_P";//BOSS关卡界面路径

	/// <summary>
	/// This holds the same "IsBoosPanel_P" string as the path constant above, with the same
	/// spelling.
	/// </summary>
	public const string _UI_ISBOSS_PANEL_NAME_panel = "IsBoosPanel_P";//BOSS关卡界面名称

	/// <summary>
	/// No widget constants in this class use "BossDefeatedPanel_P" as their path, so this string
	/// appears only in this pair.
	/// </summary>
	public const string _UI_BOSSDEFEAT_PANEL_PATH_panel = "BossDefeatedPanel_P";//BOSS胜利界面路径

	/// <summary>
	/// This is the same "BossDefeatedPanel_P" value, ending with the "_P" suffix in
	/// _ENDSWITH_P_panel.
	/// </summary>
	public const string _UI_BOSSDEFEAT_PANEL_NAME_panel = "BossDefeatedPanel_P";//BOSS胜利界面名称

	/// <summary>
	/// The main panel's settings button is declared with path "MainPanel_P", not this panel. No
	/// widget constant in this class uses "SettingPanel_P" as its path.
	/// </summary>
	public const string _UI_SETTING_PANEL_PATH_panel = "SettingPanel_P";//设置界面路径

	/// <summary>
	/// This holds the same "SettingPanel_P" as the path constant above.
	/// </summary>
	public const string _UI_SETTING_PANEL_NAME_panel = "SettingPanel_P";//设置界面名称

	/// <summary>
	/// The constant says SHOWPRESENT, but the value is "ShowApplePresentPanel_P". The present count
	/// widget pair uses this same string as its path, so the two must stay identical.
	/// </summary>
	public const string _UI_SHOWPRESENT_PANEL_PATH_panel = "ShowApplePresentPanel_P";//赠送界面路径

	/// <summary>
	/// This holds the same "ShowApplePresentPanel_P" as the path constant above, and lookups use
	/// that exact value.
	/// </summary>
	public const string _UI_SHOWPRESENT_PANEL_NAME_panel = "ShowApplePresentPanel_P";//赠送界面名称

	// -------------------------------商店界面二级布局-----------------------------

	public const string _UI_KNIFESHOP_HEADER_PATH_subManager = "KnifeShopPanel_P";//商店分页组件的路径

	/// <summary>
	/// "Header_SW" ends with the "_SW" suffix in _ENDSWITH_SW_subManagerWidget, and its path is the
	/// knife shop panel. Six widget path constants are the concatenation
	/// "KnifeShopPanel_P/Header_SW": content, scrollbar, page text, header text, and the right and
	/// left flip buttons. Renaming this object, or moving it out of the shop panel, requires
	/// editing all six.
	/// </summary>
	public const string _UI_KNIFESHOP_HEADER_NAME_subManager = "Header_SW";//商店分页组件的名称

	// --------------------------------界面元素----------------------------------

	#region 商店选项界面

	// 商店选择界面返回按钮路径
	public const string _UI_SHOPPAGESELECT_BACKBUTTON_PATH_widget = "ShopPageSelectPanel_P";

	// 商店选择界面返回按钮名称
	public const string _UI_SHOPPAGESELECT_BACKBUTTON_NAME_widget = "BackButton_FW";

	// 商店选择界面苹果刀进度路径
	public const string _UI_SHOPPAGESELECT_APPLEPROGRESS_PATH_widget = "ShopPageSelectPanel_P/Apple Knife_SW";

	// 商店选择界面苹果刀进度名称
	public const string _UI_SHOPPAGESELECT_APPLEPROGRESS_NAME_widget = "Progress_FW";

	// 商店选择界面视频刀进度路径
	public const string _UI_SHOPPAGESELECT_MOVIEPROGRESS_PATH_widget = "ShopPageSelectPanel_P/Video Knife_SW";

	// 商店选择界面视频刀进度名称
	public const string _UI_SHOPPAGESELECT_MOVIEPROGRESS_NAME_widget = "Progress_FW";

	// 商店选择界面BOSS刀进度路径
	public const string _UI_SHOPPAGESELECT_BOSSPROGRESS_PATH_widget = "ShopPageSelectPanel_P/BOSS Knife_SW";

	// 商店选择界面BOSS刀进度名称
	public const string _UI_SHOPPAGESELECT_BOSSPROGRESS_NAME_widget = "Progress_FW";

	//商店选择界面VIP刀进度路径
	public const string _UI_SHOPPAGESELECT_VIPPROGRESS_PATH_widget = "ShopPageSelectPanel_P/VIP Knife_SW";

	// 商店选择界面VIP刀进度名呈
	public const string _UI_SHOPPAGESELECT_VIPPROGRESS_NAME_widget  = "Progress_FW";

	// 商店选择界面套装刀进度路径
	public const string _UI_SHOPPAGESELECT_PACKPROGRESS_PATH_widget = "ShopPageSelectPanel_P/Knife pack_SW";

	// 商店选择界面套装刀进度名称
	public const string _UI_SHOPPAGESELECT_PACKPROGRESS_NAME_widget = "Progress_FW";

	#endregion

	// 刀商店界面刀框内容路径
	public const string _UI_KNIFESHOP_KNIFECONTENTPANEL_PATH_widget = "KnifeShopPanel_P/Header_SW";

	// 刀商店界面刀框内容名称
	public const string _UI_KNIFESHOP_KNIFECONTENTPANEL_NAME_widget = "Content_FW";

	// 刀商店界面页数滚动条路径
	public const string _UI_KNIFESHOP_PAGESCRBAR_PATH_widget = "KnifeShopPanel_P/Header_SW";

	// 刀商店界面页数滚动条名称
	public const string _UI_KNIFESHOP_PAGESCRBAR_NAME_widget = "Scrollbar_FW";

	// 刀商店界面页数文字路径
	public const string _UI_KNIFESHOP_PAGEPANEL_PATH_widget = "KnifeShopPanel_P/Header_SW";

	// 刀商店界面页数文字名称
	public const string _UI_KNIFESHOP_PAGEPANEL_NAME_widget = "Page_FW";

	// 刀商店界面当前刀图片路径
	public const string _UI_KNIFESHOP_KNIFEIMAGE_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面当前刀图片名称
	public const string _UI_KNIFESHOP_KNIFEIMAGE_NAME_widget = "CurrentKnife_FW";

	// 刀商店界面苹果解锁按钮路径
	public const string _UI_KNIFESHOP_APPLEUNLOCKBUTTON_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面苹果解锁按钮名称
	public const string _UI_KNIFESHOP_APPLEUNLOCKBUTTON_NAME_widget = "AppleUnLockButton_FW";

	// 刀商店界面视频解锁按钮路径
	public const string _UI_KNIFESHOP_MOVIEUNLOCKBUTTON_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面视频解锁按钮名称
	public const string _UI_KNIFESHOP_MOVIEUNLOCKBUTTON_NAME_widget = "MovieUnLockButton_FW";

	// 刀商店界面BOSS图片路径
	public const string _UI_KNIFESHOP_BOSSUNLOCKIMAGE_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面BOOS图片名称
	public const string _UI_KNIFESHOP_BOSSUNLOCKIMAGE_NAME_widget = "BossKnifeInfo_FW";

	// 刀商店界面苹果随机按钮路径
	public const string _UI_KNIFESHOP_APPLERANDOMBUTTON_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面苹果随机按钮名称
	public const string _UI_KNIFESHOP_APPLERANDOMBUTTON_NAME_widget = "AppleRandomButton_FW";

	// 刀商店界面苹果视频解锁按钮路径
	public const string _UI_KNIFESHOP_MOVIEFORAPPLEBUTTON_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面苹果视频解锁按钮名称
	public const string _UI_KNIFESHOP_MOVIEFORAPPLEBUTTON_NAME_widget = "MovieAppleButton_FW";

	// 刀商店界面视频刀进度条路径
	public const string _UI_KNIFESHOP_MOVIEPROGRESSSLIDER_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面视频刀进度条名称
	public const string _UI_KNIFESHOP_MOVIEPROGRESSSLIDER_NAME_widget = "MovieProgressSlider_FW";

	// 刀商店界面BOSS刀进度条路径
	public const string _UI_KNIFESHOP_BOSSPROGRESSSLIDER_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面BOSS刀进度条名称
	public const string _UI_KNIFESHOP_BOSSPROGRESSSLIDER_NAME_widget = "BossProgressSlider_FW";

	// 刀商店界面VIP刀进度条路径
	public const string _UI_KNIFESHOP_VIPPROGRESSSLIDER_PATH_widget = "KnifeShopPanel_P";
	// 刀商店界面VIP刀进度条名称
	public const string _UI_KNIFESHOP_VIPPROGRESSSLIDER_NAME_widget = "VIPProgressSlider_FW";

	// 商店界面header组件内标题文字组件的路径
	public const string _UI_KNIFESHOP_HEADERTEXT_PATH_widget = "KnifeShopPanel_P/Header_SW";
	// 商店界面header组件标题文字组件的名称
	public const string _UI_KNIFESHOP_HEADERTEXT_NAME_widget = "Text_FW";

	// 商店界面返回按钮组件的路径
	public const string _UI_KNIFESHOP_BACKBUTTON_PATH_widget = "KnifeShopPanel_P";
	//商店界面返回按钮组件的名称
	public const string _UI_KNIFESHOP_BACKBUTTON_NAME_widget = "BackButton_FW";

	// 商店界面右翻页按钮组件的税路劲
	public const string _UI_KNIFESHOP_FLIPPAGERIGHT_PATH_widget = "KnifeShopPanel_P/Header_SW";
	// 商店界面右翻页按钮组件名称
	public const string _UI_KNIFESHOP_FLIPPAGERIGHT_NAME_widget = "FlipButtonRight_FW";

	// 商店界面左翻页按钮组件的路径
	public const string _UI_KNIFESHOP_FLIPPAGELEFT_PATH_widget = "KnifeShopPanel_P/Header_SW";
	// 商店界面左翻页按钮组件的名称
	public const string _UI_KNIFESHOP_FLIPPAGELEFT_NAME_widget = "FlipButtonLeft_FW";



	// 主界面设置按钮组件的路径
	public const string _UI_MAINPANEL_SETTINGBUTTON_PATH_widget = "MainPanel_P";
	// 主界面设置按钮组件的名称
	public const string _UI_MAINPANEL_SETTINGBUTTON_NAME_widget = "SettingButton_FW";

	// 主界面最佳关卡文字组件路径
	public const string _UI_MAINPANEL_BESTSTAGETEXT_PATH_widget = "MainPanel_P";
	// 主界面最佳关卡文字组件名称
	public const string _UI_MAINPANEL_BESTSTAGETEXT_NAME_widget = "Stage_FW";

	// 主界面最高分数文字组件路径
	public const string _UI_MAINPANEL_BESTSCORETEXT_PATH_widget = "MainPanel_P";
	// 主界面最高分数文字组件名称
	public const string _UI_MAINPANEL_BESTSCORETEXT_NAME_widget = "Score_FW";

	// 主界面当前刀图标组件路径
	public const string _UI_MAINPANEL_CURRENTKNIFEIMAGE_PATH_widget = "MainPanel_P";
	// 主界面当前刀图标组件名称
	public const string _UI_MAINPANEL_CURRENTKNIFEIMAGE_NAME_widget = "CurrentKnife_FW";

	// 主界面开始游戏按钮（经典模式）组件路径
	public const string _UI_MAINPANEL_PLAYCLASSICBUTTON_PATH_widget = "MainPanel_P";
	// 主界面开始游戏按钮（经典模式）名称
	public const string _UI_MAINPANEL_PLAYCLASSICBUTTON_NAME_widget = "ClassicModeButton_FW";

	// 主界面开始游戏按钮（滑动模式）组件路径
	public const string _UI_MAINPANEL_PLAYSLIDEBUTTON_PATH_widget = "MainPanel_P";
	// 主界面开始游戏按钮（滑动模式）名称
	public const string _UI_MAINPANEL_PLAYSLIDEBUTTON_NAME_widget = "PlayStart_FW";

	// 主界面技能按钮组件路径
	public const string _UI_MAINPANEL_PLAYERSKILLBUTTON_PATH_widget = "MainPanel_P";
	// 主界面技能按钮组件名称
	public const string _UI_MAINPANEL_PLAYERSKILLBUTTON_NAME_widget = "PlayerSkill_FW";

	// 主界面刀商店按钮组件组件路径
	public const string _UI_MAINPANEL_KNIFESHOPBUTTON_PATH_widget = "MainPanel_P";
	// 主界面刀商店按钮组件名称
	public const string _UI_MAINPANEL_KNIFESHOPBUTTON_NAME_widget = "KnifeShop_FW";

	// 主界面分享按钮组件路径
	public const string _UI_MAINPANEL_SHAREBUTTON_PATH_widget = "MainPanel_P";
	// 主界面分享按钮组件名称
	public const string _UI_MAINPANEL_SHAREBUTTON_NAME_widget = "ShareButton_FW";

	// 选关界面刀数量底图组件路径
	public const string _UI_STAGEPANEL_KNIFECOUNTBG_PATH_widget = "StagePanel_P";
	// 选关界面刀数量底图名称
	public const string _UI_STAGEPANEL_KNIFECOUNTBG_NAME_widget = "KnifesRemain_FW";

	// 选关界面分数文字组件路径
	public const string _UI_STAGEPANEL_SCORE_PATH_widget = "StagePanel_P";
	// 选关界面分数文字名称
	public const string _UI_STAGEPANEL_SCORE_NAME_widget = "Score_FW";

	// 选关界面关卡进度竖条图标组件路径
	public const string _UI_STAGEPANEL_STAGEHEAD_PATH_widget = "StagePanel_P";
	// 选关界面关卡进度竖条图标组件名称
	public const string _UI_STAGEPANEL_STAGEHEAD_NAME_widget = "StageHead_FW";

	// 选关界面当前舞台名称文字组件的路径
	public const string _UI_STAGEPANEL_CURRENTSTAGENAME_PATH_widget = "StagePanel_P";
	// 选关界面当前舞台名称文字组件的名称
	public const string _UI_STAGEPANEL_CURRENTSTAGENAME_NAME_widget = "CurrentStage_FW";

	// 选关界面级别进度条圈的组件路径
	public const string _UI_STAGEPANEL_GRADEBG_PATH_widget = "StagePanel_P";
	// 选关界面级别进度条圈的组件名称
	public const string _UI_STAGEPANEL_GRADEBG_NAME_widget = "GradeBG_FW";

	// 选关界面级别进度条线条的组件路径
	public const string _UI_STAGEPANEL_SLIDERLINEIMAGE_PATH_widget = "StagePanel_P";
	//选关界面级别进度条线条的组件名称
	public const string _UI_STAGEPANEL_SLIDERLINEIMAGE_NAME_widget = "SliderLindeImage_FW";

	// 选关界面级别进度条极限值的路径
	public const string _UI_STAGEPANEL_SLIDELIMITEIMAGE_PATH_widget = "StagePanel_P";
	// 选关界面级别进度条极限值的名称
	public const string _UI_STAGEPANEL_SLIDELIMITEIMAGE_NAME_widget = "SlideLimiteImage_FW";

	// 继续界面竖条图标组件的路径
	public const string _UI_CONTINUEPANEL_STAGEHEAD_PATN_widget = "ContinuePanel_P";
	// 继续界面竖条图标组件的名称
	public const string _UI_CONTINUEPANEL_STAGEHEAD_NAME_widget = "StageHead_FW";

	// 继续界面当前所在舞台文字组件的路径
	public const string _UI_CONTINUEPANEL_CURRENTSTAGENAME_PATH_widget = "ContinuePanel_P";
	// 继续界面当前所在舞台文字组件的名称
	public const string _UI_CONTINUEPANEL_CURRENTSTAGENAME_NAME_widget = "CurrentStage_FW";

	// 继续界面分数文字组件的路径
	public const string _UI_CONTINUEPANEL_SCORE_PATH_widget = "ContinuePanel_P";
	// 继续界面分数文字组件的名称
	public const string _UI_CONTINUEPANEL_SCORE_NAME_widget = "Score_FW";

	// 继续界面倒计时文字组件的路径
	public const string _UI_CONTINUEPANEL_TIMER_PATH_widget = "ContinuePanel_P";
	// 继续界面倒计时文字组件的名称
	public const string _UI_CONTINUEPANEL_TIMER_NAME_widget = "Timer_FW";

	// 继续界面继续按钮组件的路径
	public const string _UI_CONTINUEPANEL_CONTINUEBUTTON_PATH_widget = "ContinuePanel_P";
	// 继续界面继续按钮组件的名称
	public const string _UI_CONTINUEPANEL_CONTINUEBUTTON_NAME_widget = "ContinueButton_FW";

	// 继续界面重新开始按钮组件的路径
	public const string _UI_CONTINUEPANEL_RESTARTBUTTON_PATH_widget = "ContinuePanel_P";
	// 继续界面重新开始按钮组件的名称
	public const string _UI_CONTINUEPANEL_RESTARTBUTTON_NAME_widget = "ReStartButton_FW";

	// 从新开始界面返回按钮组件的路径
	public const string _UI_RESTARTPANEL_HOMEBUTTON_PATN_widget = "RestartPanel_P";
	// 从新开始界面返回按钮组件的名称
	public const string _UI_RESTARTPANEL_HOMEBUTTON_NAME_widget = "HomeButton_FW";

	// 从新开始界面分数文字组件的路径
	public const string _UI_RESTARTPANEL_SCORE_PATH_widget = "RestartPanel_P";
	// 从新开始界面分数文字组的名称
	public const string _UI_RESTARTPANEL_SCORE_NAME_widget = "Score_FW";

	// 从新开始界面舞台文字组件的路径
	public const string _UI_RESTARTPANEL_STAGE_PATH_widget = "RestartPanel_P";
	// 从新开始界面舞台文字组件的名称
	public const string _UI_RESTARTPANEL_STAGE_NAME_widget = "Stage_FW";

	// 从新开始界面分享按钮组件的路径
	public const string _UI_RESTARTPANEL_SHAREBUTTON_PATH_widget = "RestartPanel_P";
	// 从新开始界面分享按钮组件的名称
	public const string _UI_RESTARTPANEL_SHAREBUTTON_NAME_widget = "ShareGradeButton_FW";

	// 从新开始界面电影按钮组件的路径
	public const string _UI_RESTARTPANEL_MOVIEBUTTON_PATH_widget = "RestartPanel_P";
	// 从新开始界面电影按钮组件的名称
	public const string _UI_RESTARTPANEL_MOVIEBUTTON_NAME_widget = "MovieButton_FW";

	// 从新开始界面重新开始按钮组件的路径
	public const string _UI_RESTARTPANEL_RESTARTBUTTON_PATH_widget = "RestartPanel_P";
	// 从新开始界面重新开始按钮组件的名称
	public const string _UI_RESTARTPANEL_RESTARTBUTTON_NAME_widget = "ReStartButton_FW";

	// 从新开始界面刀商店按钮组件的路径
	public const string _UI_RESTARTPANEL_KNIFESHOPBUTTON_PATH_widget = "RestartPanel_P";
	// 从新开始界面刀商店按钮组件的名称
	public const string _UI_RESTARTPANEL_KNIFESHOPBUTTON_NAME_widget = "KnifeShop_FW";

	// 从新开始界面访问按钮组件的路径
	public const string _UI_RESTARTPANEL_VISITBUTTON_PATH_widget = "RestartPanel_P";
	// 从新开始界面访问按钮组件的名称
	public const string _UI_RESTARTPANEL_VISITBUTTON_NAME_widget = "VisitButton_FW";

	// 从新开始界面排行按钮组件的路径
	public const string _UI_RESTARTPANEL_RANKBUTTON_PATH_widget = "RestartPanel_P";
	// 从新开始界面排行按钮组件的名称
	public const string _UI_RESTARTPANEL_RANKBUTTON_NAME_widget = "GameRankButton_FW";

	// BOSS界面BOSS图片组件的路
	public const string _UI_ISBOSSPANEL_SPECIALBOSS_PATH_widget = "IsBoosPanel_P";
	// BOSS界面BOSS图片组件的名称
	public const string _UI_ISBOSSPANEL_SPECIALBOSS_NAME_widget = "SpecialBossImage_FW";

	// BOSS界面舞台图片组件的路径
	public const string _UI_ISBOSSPANEL_STAGEHEAD_PATN_widget = "IsBoosPanel_P";
	// BOSS界面舞台图片组件的的名称
	public const string _UI_ISBOSSPANEL_STAGEHEAD_NAME_widget = "StageHead_FW";

	// BOSS界面分数文字组件的路径
	public const string _UI_ISBOSSPANEL_SCORE_PATN_widget = "IsBoosPanel_P";
	// BOSS界面分数文字组件的的名称
	public const string _UI_ISBOSSPANEL_SCORE_NAME_widget = "Score_FW";

	// BOSS界面出现文字组件的路径
	public const string _UI_ISBOSSPANEL_HEAD_PATN_widget = "IsBoosPanel_P";
	// BOSS界面出现文字组件的的导
	public const string _UI_ISBOSSPANEL_HEAD_NAME_widget = "Head_FW";

	// BOSS刀界面返回按钮组件的路径
	public const string _UI_BOSSKNIFEWINDOWSPANEL_BACKBTN_PATN_widget = "BossKnifeWindows_P";
	// BOSS刀界面返回按钮组件的的名称
	public const string _UI_BOSSKNIFEWINDOWSPANEL_BACKBTN_NAME_widget = "BackButton_FW";

	// BOSS刀界面装备按钮组件的路径
	public const string _UI_BOSSKNIFEWINDOWSPANEL_EQUIPBTN_PATN_widget = "BossKnifeWindows_P";
	// BOSS刀界面装备按钮组件的的名称
	public const string _UI_BOSSKNIFEWINDOWSPANEL_EQUIPBTN_NAME_widget = "EquipButton_FW";

	// BOSS刀界面当前刀组件的路
	public const string _UI_BOSSKNIFEWINDOWSPANEL_CURRENTKNIFE_PATN_widget = "BossKnifeWindows_P";
	// BOSS刀界面当前刀组件的名称
	public const string _UI_BOSSKNIFEWINDOWSPANEL_CURRENTKNIFE_NAME_widget = "CurrentKnife_FW";

	// 赠送界面数量文字组件的路径
	public const string _UI_SHOWPRESENT_PRESENTCOUNT_PATN_widget = "ShowApplePresentPanel_P";
	// 赠送界面数量文字组件的名称
	public const string _UI_SHOWPRESENT_PRESENTCOUNT_NAME_widget = "PresentCount_FW";

	// 退出游戏窗口组件“是”按钮的路径
	public const string _UI_QUITGAMEWINDOWSPANEL_YESBTN_PATN_widget = "QuitGamePanel_P";
	// 退出游戏窗口组件“是”按钮的名称
	public const string _UI_QUITGAMEWINDOWSPANEL_YESBTN_NAME_widget = "Yes_FW";

	// 退出游戏窗口组件“否”按钮的路径
	public const string _UI_QUITGAMEWINDOWSPANEL_NOBTN_PATN_widget = "QuitGamePanel_P";
	// 退出游戏窗口组件“否”按钮的名称
	public const string _UI_QUITGAMEWINDOWSPANEL_NOBTN_NAME_widget = "No_FW";

	// 评价游戏窗口组件“YES”按钮的路径
	public const string _UI_RATEGAMEWINDOWSPANEL_YESBTN_PATN_widget = "RateGame_P";
	// 评价游戏窗口组件“YES”按钮的名称
	public const string _UI_RATEGAMEWINDOWSPANEL_YESBTN_NAME_widget = "YES_FW";

	// 评价游戏窗口组件“NO”按钮的路径
	public const string _UI_RATEGAMEWINDOWSPANEL_NOBTN_PATN_widget = "RateGame_P";
	// 评价游戏窗口组件“NO”按钮的名称
	public const string _UI_RATEGAMEWINDOWSPANEL_NOBTN_NAME_widget = "NO_FW";
	#endregion

	#region 结尾值

	// 子面板结尾值
	public const string _ENDSWITH_P_panel = "_P";

	// 终端组件结尾值
	public const string _ENDSWITH_FW_finalWidget = "_FW";

	// 引导组件结尾值
	public const string _ENDSWITH_SW_subManagerWidget = "_SW";

	#endregion

	#region SQLite3数据库常用名称

	// 数据库名称
	public const string _SQL_KNIFEHIT_DATABASENAME = "KnifeHitDataBase";

	/******记录刀的信息的表的名称和属性名******/
	// 表名
	public const string _SQL_KNIFEINFOTABLE_tableName = "KnifeInfoTable";
	// 刀名称属性
	public const string _SQL_KNIFEINFOTABLE_KNIFENAME_attribute = "KnifeName";
	// 刀的页数属性
	public const string  _SQL_KNIFEINFOTABLE_KNIFEPAGE_attribute = "KnifePage";
	// 刀的行数属性
	public const string _SQL_KNIFEINFOTABLE_KNIFEROW_attribute = "KnifeRow";
	// 刀的列数属性
	public const string _SQL_KNIFEINFOTABLE_KNIFECOLUMN_attribute = "KnifeColumn";
	// 刀是否被解锁属性
	public const string _SQL_KNIFEINFOTABLE_KNIFEUNLOCK_attribute = "KnifeUnLock";
	// 刀的影子图片名称属性
	public const string _SQL_KNIFEINFOTABLE_KNIFESHADOWNAME_attribute = "KnifeShadowName";
	// 刀的实际图片名称属性
	public const string _SQL_KNIFEINFOTABLE_KNIFEIMAGENAME_attribute = "KnifeImageName";
	// 刀的分组属性
	public const string _SQL_KNIFEINFOTABLE_KNIFEGROUP_attribute = "KnifeGroup";
	// 刀的苹果解锁价格属性
	public const string _SQL_KNIFEINFOTABLE_KNIFEAPPLEPRICE_attribute = "KnifeApplePrice";
	// 刀的电影解锁价格属性
	public const string _SQL_KNIFEINFOTABLE_KNIFEMOVIEPRIVE_attribute = "KnifeMoviePrice";

	/***************************************/

	/******记录舞台信息的表的名称和属性名******/
	// 舞台信息表
	public const string _SQL_STAGEINFOTABLE_tableName = "StageInfoTable";
	// 舞台名称属性
	public const string _SQL_STAGEINFOTABLE_STAGENAME_attribute = "StageName";
	// 舞台胜利需要消灭的刀数属性
	public const string _SQL_STAGEINFOTABLE_VICTORYKNIFECOUNT_attribute = "VictoryKnifeCount";
	// 正常转盘的转动模式属性
	public const string _SQL_STAGEINFOTABLE_TURNPLATETURNMODE_attribute = "TurnplateTurnMode";
	// 转盘的图片名称属性
	public const string _SQL_STAGEINFOTABLE_TURNPLATEIMAGENAME_attribute = "TurnplateImageName";
	// 特殊转盘的转动模式
	public const string _SQL_STAGEINFOTABLE_TURNPLATEOTHERMODE_attribute = "TurnplateOtherMode";
	// 下一个舞台属性
	public const string _SQL_STAGEINFOTABLE_NEXTSTAGENAME_attribute = "NextStageName";
	// 舞台是否是BOSS关卡属性
	public const string _SQL_STAGEINFOTABLE_ISBOSS_attribute = "IsBoss";
	// 根据舞台所需要消灭的刀数获得的经验属性
	public const string _SQL_STAGEINFOTABLE_EXP_attribute = "EXP";
	//	通关这个舞台的积分奖励属性
	public const string _SQL_STAGEINFOTABLE_PRIZE_attribute = "Prize";
	// 这个舞台是否通关属性（前一次解锁后一次）
	public const string _SQL_STAGEINFOTABLE_UNLOCK_attribute = "UnLock";
	// 这个舞台击败BOSS后获得的BOSS刀的名称属性
	public const string _SQL_STAGEINFOTABLE_BOSSKNIFENAME_attribute = "BossKnifeName";
	// BOSS关卡Icon边框的颜色属性
	public const string _SQL_STAGEINFOTABLE_QUALITY_attribute = "Quality";
	// BOSS关卡击败后掉落宝箱的概率属性
	public const string _SQL_STAGEINFOTABLE_BOXDROP_attribute = "BoxDrop";
	// BOSS关卡击败后掉落白箱的概率（权重）属性
	public const string _SQL_STAGEINFOTBALE_WHITEBOXWEIGHT_attribute = "WhiteBoxWeight";
	// BOSS关卡击败后掉落蓝箱的概率（权重）属性
	public const string _SQL_STAGEINFOTABLE_BLUEBOXWEIGHT_attribute = "BlueBoxWeight";
	// 转盘被击中后的震动图片名称属性
	public const string _SQL_STAGEINFOTABLE_TURNPLATESHAKEIMAGENAME_attribute = "TurnplateShakeImageName";
	// 击中苹果后播放的音频名称属性
	public const string _SQL_STAGEINFOTABLE_HITAUDIOCLIPNAME_attribute = "HitAudioClipName";
	// 舞台击败BOSS后获得的BOSS刀名字组件的属性
	public const string _SQL_STAGEINFOTABLE_BOSSCOLOR_attribute = "BossColor";

	// 特殊转盘的动作信息表名称
	public const string _SQL_OTHERMODETABLE_tableName = "OtherModeTable";
	// 特殊动作信息表名称属性
	public const string _SQL_OTHERMODETABLE_NAME_attribute = "OtherModeName";
	// 特殊动作刀生成个数属性
	public const string _SQL_OTHERMODETABLE_KNIFECOUNT_attribute = "OtherModeKnifeCount";
	// 特殊动作刀生成的行列位置属性
	public const string _SQL_OTHERMODETABLE_KNIFEPOS_attribute = "OtherModeKnifePos";
	//	特殊动作苹果生成个数属性
	public const string _SQL_OTHERMODETABLE_APPLECOUNT_attribute = "OtherModeAppleCount";
	// 特殊动作苹果生成的行列位置属性
	public const string _SQL_OTHERMODETABLE_APPLEPOS_attribute = "OtherModeApplePos";

	// 转盘动作信息表名称
	public const string _SQL_TURNMODETABLE_tableName = "TurnModeTable";
	// 转盘动作信息表动作名称属性
	public const string _SQL_TURNMODETABLE_TURNMODENAME_attribute =  "TurnModeName";
	// 转盘动作信息表动作内容属性
	public const string _SQL_TURNMODETABLE_TURNMODE_attribute = "TurnMode";


	// 玩家数据库表
	public const string _SQL_NEWPLAYER_DATABASENAME = "NewPlayerDataBase";

	/******记录新手的数据的表的名称和属性名******/
	// 玩家信息表的名称
	public const string _SQL_NEWPLAYERTABLE_tablename = "NewPlayerTable";
	// 进入游戏属性
	public const string _SQL_NEWPLAYERTABLE_ENTERGAMEINDEX_attribute = "EnterGameIndex";
	// 是否第一次玩滑动关卡属性
	public const string _SQL_NEWPLAYERTABLE_FIRSTPLAYSLIDE_attribute =  "FirstPlaySlide";
	/*********************************/

	// 主键
	public const string _SQL_PRIMARYKEY_keyWord = "primary key";

	// 非空
	public const string _SQL_NOTNULL_keyWord = "not null";

	// 文字类型
	public const string _SQL_TEXT_keyWord = "text";

	// 整数类型
	public const string _SQL_INTEGER_keyWord = "integer";

	// 有理数类型
	public const string _SQL_REAL_keyWord = "real";

	// 二进制吗类型
	public const string _SQL_BLOB_keyWord = "blob";

	#endregion

	#region 游戏常用资源信息
	// 苹果刀解锁和电影刀解锁的背景图片
	public const string _SOURCE_KNIFESHOP_UNLOCKBG_sprite = "green_square";
	/// <summary>
	/// This is the locked counterpart of "green_square" just above. The two sprite names are bare
	/// names with no folder prefix, unlike the "StageFight/" and "MainPanel/" sprites further down.
	/// </summary>
	public const string _SOURCE_KNIFESHOP_LOCKBG_sprite = "black_square";

	// 刀战斗界面预加载的预制布局
	// 射出的刀预制布局路径
	public const string _SOURCE_STAGE_SHOOTKNIFE_prefab = "ShootKnife";
	// 固定在主轴上的刀预制布局路径
	public const string _SOURCE_STAGE_OTHERKNIFE_prefab = "OtherKnife";
	// 苹果预制布局的路径
	public const string _SOURCE_STAGE_APPLE_prefab = "Apple";
	// 转盘预制布局的路径
	public const string _SOURCE_STAGE_TURNPLATE_prefab = "Turnplate";
	// 刀数图标布局的路径
	public const string _SOURCE_STAGE_KNIFESIGN_prefab = "KnifeIcon";
	// 击中苹果后的文字提示路径
	public const string _SOURCE_STAGE_APPLEEFFECT_prefab = "AppleImpactEffect";
	// 击中刀变飞的文字提示路径
	public const string _SOURCE_STAGE_MOVEUPTEXT_prefab = "MoveUpText";
	// 点击商店刀出现的打开和关闭窗户页面
	public const string _SOURCE_STAGE_BOSSKNIFEWINDOWS_prefab = "BossKnifeWindows_P";

	// 安卓平台下屏幕后退键按下打开的退出游戏窗口页面
	public const string _SOURCE_QUITGAME_WINDOWS_prefab = "QuitGamePanel_P";

	// 假冒的评价游戏窗口出现的页面
	public const string _SOURCE_RATEGAME_WINDOWS_prefab = "RateGame_P";

	// 选关界面关卡进度竖条的金苹果和普通苹果的图号
	public const string _SOURCE_STAGE_GOLDAPPLE_sprite = "StageFight/zp_ng_sel";
	/// <summary>
	/// The ordinary apple sprite sits in the same "StageFight/" folder as the gold apple sprite
	/// above. The two differ only in the last part of the name, "_nor" against "_sel". The continue
	/// panel stage head images in that folder follow the same "_nor" and "_Sel" ending pattern.
	/// </summary>
	public const string _SOURCE_STAGE_APPLE_sprite = "StageFight/zp_ng_nor";

	// 访问其他游戏平台的底图
	public const string _SOURCE_MAIN_VISITFACEBOOK_sprite = "MainPanel/bottom_icon_facebook";
	/// <summary>
	/// This is paired with the Facebook icon above, and both sit under "MainPanel/". The package
	/// name constants near the end of the class include "com.android.vending" and
	/// "com.facebook.katana", whose platforms these two icons are named for.
	/// </summary>
	public const string _SOURCE_MAIN_VISITGOOGLEPLAY_sprite = "MainPanel/bottom_icon_Googleplay";

	// 图片资源文件夹路径
	// 战斗界面刀主题图片路径
	public const string _SOURCE_STAGEFIGHT_KNIFEIMAGE_path = "knife_new/";
	// 刀商店界面刀主题图片路径
	public const string _SOURCE_KNIFESHOP_KNIFEIMAGE_path = "knife_new/shop/";
	// 刀商店界面刀背景图片路径
	public const string _SOURCE_KNIFESHOP_KNIFESHADOW_path = "knife_new/shadow/";

	// 选关界面舞台展示的材质图路径
	public const string _SOURCE_STAGE_STAGEIMAGE_path = "Stage/Image/";
	// 选关界面舞台BOSS动态展示的填质图路径
	public const string _SOURCE_STAGE_STAGESHAKE_path = "Stage/Shake/";


	// 继续界面舞台竖条图标，当前舞台图片
	public const string _SOURCE_CONTINUE_STAGEHEAD_CURRENTSTAGE_path = "StageFight/icon_zhishi_Sel";
	// 继续界面舞台竖条图表，一般舞台图片
	public const string _SOURCE_CONTINUE_STAGEHEAD_NORMALSTAGE_path = "StageFight/icon_zhishi_nor";

	// 音频资源文件夹路径
	public const string _AUDIOCLIP_path = "AudioClip/";
	// 击中苹果的音频名称
	public const string _AUDIOCLIP_HITAPPLE_audio = "pum";

	// 击中苹果的音频名称
	public const string _AUDIOCLIP_HITGOLDAPPLE_audio = "golden pum";

	// 击中刀的音频名称
	public const string _AUDIOCLIP_HITKNIFE_audio = "knifedrop";

	// 进入boss关卡的音频名称
	public const string _AUDIOCLIP_ISBOSS_audio = "boss start";

	// 战斗界面中胜利的音频名称
	public const string _AUDIOCLIP_VICTORY_audio = "stage boom";

	// 击败BOSS获得boss刀的音频名称
	public const string _AUDIOCLIP_DEFEATBOSS_audio = "boss clear";

	// 发射刀的时候播放的音频名称
	public const string _AUDIOCLIP_SHOOTKNIFE_audio = "knifefly";

	// 点击滴答音频名称
	public const string _AUDIOCLIP_TIMER_audio = "time";

	// 选关界面图片切换速度的音频名称
	public const string _AUDIOCLIP_SELECTFRAMEMOVE_audio = "jump block";

	// 解锁刀成功的音频名称
	public const string _AUDIOCLIP_UNLOCKKNIFE_audio = "unlockknife";

	// 点击按钮的音频名称
	public const string _AUDIOCLIP_BUTTONCLICK_audio = "btn";

	// 动画资源文件夹路径
	// 刀射出及击中后的动画名称
	public const string _ANIMATION_SHOOTKNIFE_name = "ShootKnifeAnimation";

	// 商店界面BOSS刀开启动画的名称
	public const string _ANIMATION_POPUOBOSSKNIFEWINDOWS_name = "PopUpWindowsAnimation";

	// 包名
	// 谷歌平台
	public const string _PACKAGENAME_GOOGLEPLAY_PROJECTID_url = "knife.legend.rush.hit.flippy.knife.fruit";

	// 脸书平台
	public const string _PACKAGENAME_FACEBOOK_name = "com.facebook.katana";

	// 谷歌平台
	public const string _PACKAGENAME_GOOGLEPLAY_name = "com.android.vending";

	#endregion

	/// <summary>
	/// A C# const string is copied into every caller when that caller is compiled. Changing this
	/// value therefore takes effect in another assembly only after that assembly is rebuilt.
	/// </summary>
	public const string test = "testText";
	/// <summary>
	/// The version is held as text rather than as numbers. If two version strings are compared as
	/// plain text, "1.0.10" comes before "1.0.9", because the character '1' is lower than '9' at
	/// the fifth position. Ordering versions needs each dot-separated part parsed as a number
	/// first.
	/// </summary>
	public const string version = "1.0.10";
}
