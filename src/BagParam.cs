/// <summary>
/// 打开背包（EquipBag）时选中的页签
/// </summary>
public class BagParam
{
    public static int bagType;
}
