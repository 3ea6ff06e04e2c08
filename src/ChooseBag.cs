/// <summary>
/// 可选礼包中的一项：奖励字符串 "type|id|count"、是否选中、它的选中 / 取消按钮
/// </summary>
public class ChooseBag
{
    /// <summary>
    /// Raw reward string kept exactly as given to the constructor; getReward returns it unchanged.
    /// </summary>
    private string reward;
    /// <summary>
    /// Starts false until setIsSelected is called.
    /// </summary>
    private bool isSelected;
    /// <summary>
    /// Both buttons are attached after construction through their setters.
    /// </summary>
    private MVCEventTrigger enActivedBtn;
    private MVCEventTrigger unActivedBtn;

    public ChooseBag(string reward)
    {
        this.reward = reward;
    }

    public string getReward()
    {
        return reward;
    }

    public void setIsSelected(bool selected)
    {
        isSelected = selected;
    }

    public void setEnActivedBtn(MVCEventTrigger btn)
    {
        enActivedBtn = btn;
    }

    public void setUnActivedBtn(MVCEventTrigger btn)
    {
        unActivedBtn = btn;
    }
}
