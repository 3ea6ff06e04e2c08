using System;
using System.Collections.Generic;

/// <summary>
/// 字符串工具
/// </summary>
public class JalviLix
{
    public static List<string> string_split(string str, string separator)
    {
        return new List<string>(str.Split(new string[] { separator }, StringSplitOptions.None));
    }
}
