/*
 * References used by the guild copy battle view: a battle report button, count labels, slot
 * transforms for enemy and own units, effect anchors, and a GuildBang transform.
 */
using UnityEngine;

public class V_GuildCopyFight : MonoBehaviour
{
    public MVCEventTrigger BattleInfoBtn;   //查看战报

    public UILabel                      BallNum;	
    public UILabel                      XXNum;	
    public UILabel                      CoinNum;	
    public UILabel                      EnemyNum;
    public Transform[]                  LocationEnemy;
    public Transform[]                  LocationOwn;
    public Transform[]                  EffectLocation;     //表现玩家技能效果，如：[0]对方被攻击的效果；[5]己方被攻击的效果；[6]己方增加属性效果

    public Transform GuildBang;
}
