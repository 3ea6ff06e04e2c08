/*
 * Filled by M_VipLevelDes.setInfo; VipLevel1 is shown only from level 10 up.
 */
using UnityEngine;

public class V_VipLevelDes : MonoBehaviour
{
    public UISprite VipLevel;
    public UISprite VipLevel1;
    public UILabel LevelDes;
}
