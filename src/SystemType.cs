/// <summary>
/// 功能开关（SceneConfig.checkSystemOpen 查 _root.Modules 中的小写名字）
/// </summary>
public enum SystemType
{
    EquipStrength,
    TreasureStrength,
    Pet
}
