/*
 * Packs an ad waterfall into one int, one hex digit per step, with the first step in the highest
 * digit; the Mode_ constants 1 to 7 are the digit values. getAdModeSequence unpacks the digits in
 * show order, and removeFBAdsFromMode packs them again without the FB digits. rewardVedioShowType
 * is shared static state.
 */
using System;
using System.Collections.Generic;

public class WKAdMode
{

    public enum RewardVedioShowType
    {
        None = 0,
        Continue = 1,
        GetCoin = 2,
        UnlockKnife = 3
    }

    public static RewardVedioShowType rewardVedioShowType = RewardVedioShowType.None;

    public const int Mode_FB_CPM1 = 1;
    public const int Mode_FB_CPM2 = 2;
    public const int Mode_FB_Fill = 3;
    public const int Mode_Admob_CPM1 = 4;
    public const int Mode_Admob_CPM2 = 5;
    public const int Mode_Admob_Fill = 6;
    public const int Mode_U3d_CPM1 = 7;

    // Admob， FB， Admob，FB，Admob
    public const int Seq_Admob_FB_Admob_FB_Admob = 267558;
    // Admob， FB， Admob，FB，Admob，FB
    public const int Seq_Admob_FB_Admob_FB_Admob_FB = 4280931;
    // FB， Admob， FB，Admob，FB，Admob
    public const int Seq_FB_Admob_FB_Admob_FB_Admob = 1320246;
    // Admob， FB，Admob，FB
    public const int Seq_Admob_FB_Admob_FB = 16722;
    public const int Seq_Admob_Admob_Admob = 1110;
    // FB, FB, FB
    public const int Seq_FB_FB_FB = 291;
    // FB， Admob， FB，Admob， U3， FB， Admob
    public const int Seq_FB_Admob_FB_Admob_U3_FB_Admob = 21124918;
    // FB， Admob， FB，Admob，FB， Admob， U3
    public const int Seq_FB_Admob_FB_Admob_FB_Admob_U3 = 21123943;
    // Admob， Admob，FB， Admob，FB
    public const int Seq_Admob_Admob_FB_Admob_FB = 282978;
    // Admob Admob
    public const int Seq_Admob_Admob = 86;

    public WKAdMode()
    {
    }

    /*
     *  输入是预设的顺序 返回模式的数组
     */
    public static List<int> getAdModeSequence(int mode)
    {
        List<int> orders = new List<int>();

        int adMode = 0;
        int rest = mode;
        // Reads the lowest digit first and reverses the list at the end; for example 0x147 yields
        // 7, 4, 1, reversed to 1, 4, 7. A mode of 0 yields a single 0, and because a negative mode
        // never shifts down to 0, the 16-step cap ends the loop.
        for (int i = 0; i < 16; ++i)
        {
            adMode = rest & 0xF;
            orders.Add(adMode);
            rest >>= 4;
            if (rest == 0)
            {
                break;
            }
        }
        orders.Reverse();

        return orders;
    }

    /*
     * 去掉包含的Fb广告 
     */
    public static int removeFBAdsFromMode(int mode)
    {
        List<int> orders = getAdModeSequence(mode);

        int adModeInt = 0;
        // Each kept digit is added and then shifted up, and the final extra shift is undone by the
        // division. For 0x147: 1 is skipped, 4 gives 64, then (64+7)*16 = 1136, and 1136/16 = 71 =
        // 0x47. A mode made only of FB digits becomes 0.
        for (int i = 0, count = orders.Count; i < count; ++i)
        {
            if (orders[i] == WKAdMode.Mode_FB_CPM1 || orders[i] == WKAdMode.Mode_FB_CPM2 || orders[i] == WKAdMode.Mode_FB_Fill)
            {
                continue;
            }
            adModeInt += orders[i];
            adModeInt *= 16;
        }
        adModeInt /= 16;

        return adModeInt;
    }
}
