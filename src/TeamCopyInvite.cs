/*
 * Behaviour for a guild copy invite popup. initView stores the core object and binds the check and
 * close buttons. Check sends request 43-20 with empty data, and close destroys the popup's game
 * object. initView must be called before any click, since the request needs _root.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class TeamCopyInvite : MonoBehaviour
{
    public MVCEventTrigger CheckBtn;
    public MVCEventTrigger CloseBtn;

    private MainCore _root;

    private List<C_GuildCopyInvitationItem> itemList;

    private void init()
    {
        CheckBtn.onClick.Add(new EventDelegate(this, "on_CheckBtn_click", new EventData(this, null)));
        CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));

        itemList = new List<C_GuildCopyInvitationItem>();
    }

    private void destroyView()
    {
    }

    public void initView(MainCore root)
    {
        _root = root;
        init();
    }


    private void send_to_Php_43_20()
    {
        JSONNode node = new JSONClass();
        node["code"] = "43-20";
        node["data"] = new JSONClass();
        _root.NetProxyInc.send_to_socket_php(node, true);
    }

    private void on_CheckBtn_click()
    {
        send_to_Php_43_20();
    }

    private void on_CloseBtn_click()
    {
        this.destroyView();
        GameObject.Destroy(this.gameObject);
    }
}
