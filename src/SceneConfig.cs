/*
 * Singleton that owns MainCore. Awake sets the instance and builds the core, which ModelBase and
 * StringUtil read through instance(). Start opens the login controller, and each frame network
 * replies are turned into events before the event queue runs.
 */
using SimpleJSON;
using UnityEngine;

/// <summary>
/// 场景入口：创建 MainCore，打开登录页面，每帧处理网络回包与事件队列；提示、贴图、音乐、功能开放
/// </summary>
public class SceneConfig : MonoBehaviour
{
    private static SceneConfig inc;

    public MainCore _root;
    public Transform NGUIRoot;
    /// <summary>
    /// 声音开关：这个版本没有声音
    /// </summary>
    public bool PlayMusic;

    public static SceneConfig instance()
    {
        return inc;
    }

    void Awake()
    {
        inc = this;
        EventCenter.reset();
        _root = new MainCore();
    }

    void Start()
    {
        _root.MVCManagerInc.add_control_json(_root.MVCConfig["Login"]);
    }

    void Update()
    {
        _root.NetProxyInc.Update();
        EventCenter.instance().Update();
    }

    void OnDestroy()
    {
        _root.NetProxyInc.close();
    }

    /// <summary>
    /// 浮动提示，约 2 秒后消失
    /// </summary>
    public void show_systemTips(string msg)
    {
        GameObject obj = Object.Instantiate(Resources.Load("Prefabs/SystemTips")) as GameObject;
        obj.name = "SystemTips";
        // Setting parent keeps the world position, so local position and scale are reset to put
        // the tip at the root's origin at scale 1.
        obj.transform.parent = NGUIRoot;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.GetComponent<SystemTips>().setText(msg);
    }

    /// <summary>
    /// 按组加载贴图；ReleaseTexture 释放一组（这里没有要释放的资源）
    /// </summary>
    public Texture LoadTexture(string resPath, string group)
    {
        return Resources.Load(resPath, typeof(Texture)) as Texture;
    }

    public void ReleaseTexture(string group)
    {
    }

    /// <summary>
    /// 切回主背景音乐：这个版本没有声音，什么也不做
    /// </summary>
    public void PlayMainAudio()
    {
    }

    /// <summary>
    /// 功能是否开放：Modules 里没有这个功能（小写名，如 "pet"）或其值为真时开放；
    /// 未开放且 showTip 时提示语言码 10071
    /// </summary>
    public bool checkSystemOpen(SystemType sys, bool showTip)
    {
        JSONNode flag = _root.Modules[sys.ToString().ToLower()];
        // A missing key gives a node equal to null, so the feature counts as open; e.g. Pet checks
        // "pet", and a value of "false" closes it.
        bool open = flag == null || flag.AsBool;
        if (!open && showTip)
        {
            show_systemTips(_root.getLanguageByCode(10071));
        }
        return open;
    }
}
