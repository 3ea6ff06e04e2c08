using System;

/// <summary>
/// 时间工具
/// </summary>
public class DateTimeUtil
{
    /// <summary>
    /// Unix 秒在东八区的短格式 "yyyy-MM-dd HH:mm"（与 M_LimitShop 的活动时间同样写法）
    /// </summary>
    public static string time_to_string_e8_short(long time)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(time + 8 * 3600).ToString("yyyy-MM-dd HH:mm");
    }
}
