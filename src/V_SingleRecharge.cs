/*
 * Inspector references M_SingleRecharge uses to place cloned rows, reset scrolling and clone the
 * reward window.
 */
using UnityEngine;

public class V_SingleRecharge : ViewBase
{
    public Transform ItemScroll;
    public UIScrollView ItemScollView;
    public Transform RechargeItem;
    public Transform RewardWindow;
}
