/*
 * Advance success panel: a colored hero name and a full-body picture that uses a worn fashion when
 * there is one.
 */
using UnityEngine;

/// <summary>
/// 武将进阶成功面板：武将名字与全身像，关闭按钮
/// </summary>
public class HeroAdvanceSuccess : MonoBehaviour
{
    public UILabel Name;
    public UITexture Icon;
    public MVCEventTrigger CloseBtn;

    private void Awake()
    {
        // The handler is bound by method name, so renaming on_close_click breaks the button.
        CloseBtn.onClick.Add(new EventDelegate(this, "on_close_click", new EventData(this)));
    }

    public void initData(Hero hero, MainCore root)
    {
        Name.text = root.getTextColorByStars(hero.getColor()) + hero.getName();
        Icon.mainTexture = SceneConfig.instance().LoadTexture("DialogHead/" + HeroIconUtil.getQuanjiangPicBySelf(hero, root), "GeneralsAdvanced");
    }

    private void on_close_click()
    {
        Destroy(gameObject);
    }
}
