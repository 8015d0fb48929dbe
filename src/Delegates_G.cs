/*
 * The game's delegate types, with signatures as their callers use them.
 */
using System;
using UnityEngine;

/// <summary>
/// 可能抛异常的动作（SQLiteMannger_G）
/// </summary>
public delegate void ExceptionHandle();

/// <summary>
/// 可能抛异常、有返回值的动作（SQLiteMannger_G）
/// </summary>
public delegate T ExceptionHandle<T>();

/// <summary>
/// 对象池取出对象后对它的操作
/// </summary>
public delegate void ObjectOperation(GameObject obj);

/// <summary>
/// 商店中点选一把刀
/// </summary>
public delegate void SelectCallBack(Transform target);

/// <summary>
/// 广告打开、关闭
/// </summary>
public delegate void WKEventHandler(object sender, EventArgs e);

/// <summary>
/// 广告加载成功
/// </summary>
public delegate void WKAdLoadedEventHandler(object sender, string adId);

/// <summary>
/// 广告加载失败
/// </summary>
public delegate void WKAdFailedEventHandler(object sender, string adId, string error);

/// <summary>
/// 奖励视频发放奖励
/// </summary>
public delegate void WKAdRewardEventHandler(object sender, WKReward reward);

/// <summary>
/// 内购处理完成
/// </summary>
public delegate void IAPPurchaseProcessingCompleteHandler();
