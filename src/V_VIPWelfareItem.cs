/*
 * Widget references for one welfare reward entry. IconAtlas needs entries 0 and 1, which the model
 * switches between.
 */
using UnityEngine;

public class V_VIPWelfareItem : ViewBase
{
    public UILabel name;
    public UILabel count;
    public UISprite iconBorder;
    public MVCEventTrigger iconBtn;
    public UIAtlas[] IconAtlas;
    public UISprite icon;
    
}
