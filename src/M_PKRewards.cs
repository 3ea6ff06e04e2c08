/*
 * Shows a popup listing the eight championship reward tiers. init sends "34-1", and the reply
 * handler creates one reward row per tier. getString picks each tier's reward string from the
 * championship info and also fills the matching localized title, which the row then uses.
 */
using UnityEngine;
using SimpleJSON;

public class M_PKRewards : ModelBase
{
    public V_PKRewards Viewer;
    public C_PKRewards Controler;
    
    /// <summary>
    /// Filled as a side effect of getString. A title is empty until getString has run for its
    /// index.
    /// </summary>
    string[] titles;

    JSONNode pkInfo;
    
    public void init()
    {        
        Viewer.CloseBtn.onClick.Add(new EventDelegate(this, "on_CloseBtn_click", new EventData(this, null)));
        
        EventCenter.instance().asyn_add(this, "Php_34_1");

        titles = new string[8];
        RequestPKInfo();
    }

    public void RequestPKInfo(){
        JSONNode content = new JSONClass();
        content["code"] = "34-1";
        content["data"] = string.Empty;
      _root.NetProxyInc.send_to_socket_php(content,true);
    }

    public void on_CloseBtn_click(EventData e){
        _root.MVCManagerInc.del_control("C_PKRewards");
    }
    
    /// <summary>
    /// Creates eight new rows on every reply. Existing rows are not reused.
    /// </summary>
    public void Php_34_1(EventData e){
        pkInfo = (e.Data as JSONNode)["content"]["championshipinfo"];

        Transform temp;
        Transform parent = Viewer.RewardsListGrid.transform;
        for(int i = 0; i < 8; i++){
            temp = Instantiate(Viewer.RewardsItem) as Transform;
            temp.name = "item" + i;
            temp.parent = parent;
            temp.localPosition = Vector3.zero;
            temp.localScale = Vector3.one;
            C_PKRewardsItem ctrl = new C_PKRewardsItem();
            ctrl.Build(temp.gameObject, this.transform);
            // getString must run before titles[i] is read, because it is the call that sets that
            // title.
            string reward = getString(i);
            ctrl.Modeler.setInfo(titles[i],reward);
        }
        Viewer.RewardsListGrid.Reposition();
        Viewer.scrollview.ResetPosition();
    }
    
    public void Destroy(){
        EventCenter.instance().remove(this, "Php_34_1");
    }

    /// <summary>
    /// Maps indices 0 to 7 to the reward keys from first place down to the lucky reward, and sets
    /// the title for the same index. Any other index returns an empty string and sets no title.
    /// </summary>
    public string getString(int _index){
        string reward = string.Empty;
        switch(_index){
            case 0:
                reward = pkInfo["final01reward"];
            titles[0] = _root.getLanguageByCode(10401);
            break;
            case 1:
                reward = pkInfo["final02reward"];
            titles[1] = _root.getLanguageByCode(10402);
            break;
            case 2:
                reward = pkInfo["final04reward"];
            titles[2] = _root.getLanguageByCode(10403);
            break;
            case 3:
                reward = pkInfo["final08reward"];
            titles[3] = _root.getLanguageByCode(10404);
            break;
            case 4:
                reward = pkInfo["final16reward"];
            titles[4] = _root.getLanguageByCode(10405);
            break;
            case 5:
                reward = pkInfo["final32reward"];
            titles[5] = _root.getLanguageByCode(10406);
            break;
            case 6:
                reward = pkInfo["guessreward"];
            titles[6] = _root.getLanguageByCode(10407);
            break;
            case 7:
                reward = pkInfo["luckyreward"];
            titles[7] = _root.getLanguageByCode(10408);
            break;
        }
        return reward;
    }
    
}
