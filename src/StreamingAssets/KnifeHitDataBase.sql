-- Makes KnifeHitDataBase.sqlite at build (sqlite3). Column order is the order the converters
-- read and write (KnifeInfo_G, StageInfo_G, TurnModeInfo_G, OtherModeInfo_G); integer columns come
-- back as long, real columns as float.

create table KnifeInfoTable (KnifeName text primary key not null, KnifePage integer, KnifeRow integer, KnifeColumn integer, KnifeUnLock integer, KnifeShadowName text, KnifeImageName text, KnifeGroup integer, KnifeApplePrice integer, KnifeMoviePrice integer);
-- page 0 apple knives (KnifeGroup 0), page 1 movie knives (1), page 2 boss knives (2); row and column 1 to 4
insert into KnifeInfoTable values('knife_0_1', 0, 1, 1, 1, 'knife_0_1', 'knife_0_1', 0, 0, 0);
insert into KnifeInfoTable values('knife_0_2', 0, 1, 2, 0, 'knife_0_2', 'knife_0_2', 0, 100, 0);
insert into KnifeInfoTable values('knife_0_3', 0, 1, 3, 0, 'knife_0_3', 'knife_0_3', 0, 100, 0);
insert into KnifeInfoTable values('knife_0_4', 0, 1, 4, 0, 'knife_0_4', 'knife_0_4', 0, 150, 0);
insert into KnifeInfoTable values('knife_0_5', 0, 2, 1, 0, 'knife_0_5', 'knife_0_5', 0, 150, 0);
insert into KnifeInfoTable values('knife_0_6', 0, 2, 2, 0, 'knife_0_6', 'knife_0_6', 0, 200, 0);
insert into KnifeInfoTable values('knife_0_7', 0, 2, 3, 0, 'knife_0_7', 'knife_0_7', 0, 200, 0);
insert into KnifeInfoTable values('knife_0_8', 0, 2, 4, 0, 'knife_0_8', 'knife_0_8', 0, 250, 0);
insert into KnifeInfoTable values('knife_0_9', 0, 3, 1, 0, 'knife_0_9', 'knife_0_9', 0, 250, 0);
insert into KnifeInfoTable values('knife_0_10', 0, 3, 2, 0, 'knife_0_10', 'knife_0_10', 0, 300, 0);
insert into KnifeInfoTable values('knife_0_11', 0, 3, 3, 0, 'knife_0_11', 'knife_0_11', 0, 300, 0);
insert into KnifeInfoTable values('knife_0_12', 0, 3, 4, 0, 'knife_0_12', 'knife_0_12', 0, 400, 0);
insert into KnifeInfoTable values('knife_1_1', 1, 1, 1, 0, 'knife_1_1', 'knife_1_1', 1, 0, 1);
insert into KnifeInfoTable values('knife_1_2', 1, 1, 2, 0, 'knife_1_2', 'knife_1_2', 1, 0, 2);
insert into KnifeInfoTable values('knife_1_3', 1, 1, 3, 0, 'knife_1_3', 'knife_1_3', 1, 0, 2);
insert into KnifeInfoTable values('knife_1_4', 1, 1, 4, 0, 'knife_1_4', 'knife_1_4', 1, 0, 3);
insert into KnifeInfoTable values('knife_1_5', 1, 2, 1, 0, 'knife_1_5', 'knife_1_5', 1, 0, 3);
insert into KnifeInfoTable values('knife_1_6', 1, 2, 2, 0, 'knife_1_6', 'knife_1_6', 1, 0, 4);
insert into KnifeInfoTable values('knife_2_1', 2, 1, 1, 0, 'knife_2_1', 'knife_2_1', 2, 0, 0);
insert into KnifeInfoTable values('knife_2_2', 2, 2, 1, 0, 'knife_2_2', 'knife_2_2', 2, 0, 0);
insert into KnifeInfoTable values('knife_2_3', 2, 4, 1, 0, 'knife_2_3', 'knife_2_3', 2, 0, 0);

create table StageInfoTable (StageName text primary key not null, VictoryKnifeCount integer, TurnplateTurnMode text, TurnplateImageName text, TurnplateOtherMode text, NextStageName text, IsBoss integer, EXP integer, Prize integer, UnLock integer, BossKnifeName text, Quality integer, BoxDrop real, WhiteBoxWeight real, BlueBoxWeight real, TurnplateShakeImageName text, HitAudioClipName text, BossColor text);
-- NextStageName: a name, empty (back to stage 1 / stage 1_B), or "a/b/next" (random of all but the last, whose next becomes the last)
insert into StageInfoTable values('stage 1', 6, 'turn 1', 'turnplate_1', 'other 1', 'stage 2', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_1_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 2', 6, 'turn 2', 'turnplate_2', 'other 2', 'stage 3/stage 3_2/stage 4', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_2_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 3', 7, 'turn 3', 'turnplate_3', 'other 2/other 3', 'stage 4', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_3_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 3_2', 7, 'turn 4', 'turnplate_3_2', 'other 3', 'stage 4', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_3_2_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 4', 7, 'turn 2', 'turnplate_4', 'other 4', 'stage 5', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_4_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 5', 8, 'turn boss', 'turnplate_5', 'other boss', 'stage 6', 1, 50, 10, 0, 'knife_2_1', 0, 0.5, 0.8, 0.2, 'turnplate_5_shake', 'boss hit', '1_0.35_0.3_1');
insert into StageInfoTable values('stage 6', 7, 'turn 3', 'turnplate_6', 'other 1/other 2', 'stage 7/stage 8', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_6_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 7', 7, 'turn 4', 'turnplate_7', 'other 3', 'stage 8', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_7_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 8', 8, 'turn 2', 'turnplate_8', 'other 2', 'stage 9', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_8_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 9', 8, 'turn 3', 'turnplate_9', 'other 4', 'stage 10', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_9_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 10', 9, 'turn boss', 'turnplate_10', 'other boss', 'stage 11', 1, 50, 10, 0, 'knife_2_2', 1, 0.5, 0.8, 0.2, 'turnplate_10_shake', 'boss hit', '0.84_0.42_1_1');
insert into StageInfoTable values('stage 11', 8, 'turn 1', 'turnplate_11', 'other 2', 'stage 12', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_11_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 12', 8, 'turn 2', 'turnplate_12', 'other 3', 'stage 13', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_12_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 13', 9, 'turn 3', 'turnplate_13', 'other 4', 'stage 14', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_13_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 14', 9, 'turn 4', 'turnplate_14', 'other 2/other 3', 'stage 15', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_14_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 15', 10, 'turn boss', 'turnplate_15', 'other boss', '', 1, 50, 10, 0, 'knife_2_3', 2, 0.5, 0.8, 0.2, 'turnplate_15_shake', 'boss hit', '1_0.78_0.26_1');
insert into StageInfoTable values('stage 1_B', 6, 'turn 1', 'turnplate_1_B', 'other 1', 'stage 2_B', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_1_B_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 2_B', 6, 'turn 2', 'turnplate_2_B', 'other 2', 'stage 3_B/stage 3_B2/stage 4_B', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_2_B_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 3_B', 7, 'turn 3', 'turnplate_3_B', 'other 3', 'stage 4_B', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_3_B_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 3_B2', 7, 'turn 4', 'turnplate_3_B2', 'other 2/other 4', 'stage 4_B', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_3_B2_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 4_B', 7, 'turn 2', 'turnplate_4_B', 'other 4', 'stage 5_B', 0, 10, 1, 0, '', 0, 0, 0, 0, 'turnplate_4_B_shake', 'hit', '1_1_1_1');
insert into StageInfoTable values('stage 5_B', 8, 'turn boss', 'turnplate_5_B', 'other boss', '', 1, 50, 10, 0, 'knife_2_1', 0, 0.5, 0.8, 0.2, 'turnplate_5_B_shake', 'boss hit', '1_0.35_0.3_1');

create table TurnModeTable (TurnModeName text primary key not null, TurnMode text);
-- segments startSpeed_endSpeed_speedUpTime_holdTime(>=500 forever)_kind_angle, each closed by '/'
insert into TurnModeTable values('turn 1', '0_90_1.5_500_3_0/');
insert into TurnModeTable values('turn 2', '120_120_0_3_3_0/-120_-120_0_3_3_0/');
insert into TurnModeTable values('turn 3', '0_150_1_2_1_0/150_-100_1.5_2_2_0/');
insert into TurnModeTable values('turn 4', '0_200_0.6_1.5_0_90/0_0_0_1_3_0/');
insert into TurnModeTable values('turn boss', '60_240_2_1_3_0/240_60_2_1_3_0/');

create table OtherModeTable (OtherModeName text primary key not null, OtherModeKnifeCount integer, OtherModeKnifePos text, OtherModeAppleCount integer, OtherModeApplePos text);
-- positions are angles on the turnplate joined by '_'
insert into OtherModeTable values('other 1', 0, '', 1, '0');
insert into OtherModeTable values('other 2', 1, '90', 1, '270');
insert into OtherModeTable values('other 3', 2, '60_300', 2, '0_150');
insert into OtherModeTable values('other 4', 3, '0_120_240', 0, '');
insert into OtherModeTable values('other boss', 2, '45_225', 0, '');

create table PlayerTable (PlayerID integer primary key, PlayerLevel integer, PlayerKnifeCount integer, PlayerGloadCount integer, PlayerMaxScore integer, PlayerMaxStage integer, PlayerMaxScoreClassic integer, PlayerMaxStageClassic integer, PlayerAudioState integer, PlayerShakeState integer, CurrentlevelXp integer, CurrentlevelAllXp integer, Shield real, GameContinue real, ScoreIncrease real, GoldGua real, ADReward real, BOSSEXIncrease real, CurrentLevelpProgress real, LastKnifeName text, m_AdType integer, m_VipType integer);
-- a new player: sound and vibration on (1), no skills yet, ad type TypeDefault (0)
insert into PlayerTable values(1, 1, 1, 0, 0, 0, 0, 0, 1, 1, 0, 100, 0, 0, 0, 0, 0, 0, 0, 'knife_0_1', 0, 0);

create table SkillTable (SkillID integer primary key, SkillName text, SkillLevel integer);
insert into SkillTable values(1, 'Shield', 0);
insert into SkillTable values(2, 'GameContinue', 0);
insert into SkillTable values(3, 'ScoreIncrease', 0);
insert into SkillTable values(4, 'GoldGua', 0);
insert into SkillTable values(5, 'ADReward', 0);
insert into SkillTable values(6, 'BOSSEXIncrease', 0);
