/*
 * Confirm panel whose buttons are wired in Awake. init fills the text and setType chooses one or
 * two buttons. Either button destroys the panel; the confirm button first calls confirm if it is
 * set.
 */
using UnityEngine;

/// <summary>
/// 确认框：标题、内容，确认按钮调用 confirm 后关闭，取消按钮关闭
/// </summary>
public class TipPanel : MonoBehaviour
{
    public UILabel Title;
    public UILabel Content;
    public MVCEventTrigger ConfirmBtn;
    public MVCEventTrigger CancelBtn;

    public delegate void Confirm();
    public Confirm confirm;

    private void Awake()
    {
        // The handlers are named by string, so renaming on_confirm_click or on_cancel_click needs
        // the same change here.
        ConfirmBtn.onClick.Add(new EventDelegate(this, "on_confirm_click", new EventData(this)));
        CancelBtn.onClick.Add(new EventDelegate(this, "on_cancel_click", new EventData(this)));
    }

    public void init(string title, string content)
    {
        Title.text = title;
        Content.text = content;
    }

    /// <summary>
    /// 1：只有确认按钮（通知，如队伍已解散）；其它：确认和取消
    /// </summary>
    public void setType(int type)
    {
        CancelBtn.gameObject.SetActive(type != 1);
    }

    private void on_confirm_click()
    {
        if (confirm != null)
        {
            confirm();
        }
        Destroy(gameObject);
    }

    private void on_cancel_click()
    {
        Destroy(gameObject);
    }
}
