/*
 * Maps string keys to controllers. add_control registers and builds a controller; given null, it
 * shows a registered one or creates one by using the key as a type name. add_control_json switches
 * pages by deleting controllers missing from the page's key list, then adding or showing each
 * listed key. send calls a method on a controller's ModelBase component.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// 控制器注册表：按 key 添加、显示、隐藏、删除控制器，按页面配置（MVCConfig）切换页面
/// </summary>
public class MVCManager
{
    private Dictionary<string, ControlBase> controls = new Dictionary<string, ControlBase>();

    /// <summary>
    /// 注册并立即 Build；同 key 再次添加只覆盖登记，不销毁旧的。
    /// ctrl 为 null 时显示已登记的控制器，未登记则按类名创建
    /// </summary>
    public void add_control(string key, ControlBase ctrl)
    {
        if (ctrl == null)
        {
            ControlBase old = get_control(key);
            if (old != null)
            {
                old.show();
                return;
            }
            // The key must be a type name that Type.GetType can resolve and that derives from
            // ControlBase; otherwise only a log line is written.
            Type type = Type.GetType(key);
            if (type == null || !typeof(ControlBase).IsAssignableFrom(type))
            {
                Debug.Log("MVCManager: no control " + key);
                return;
            }
            ctrl = Activator.CreateInstance(type) as ControlBase;
        }
        controls[key] = ctrl;
        ctrl.Build();
    }

    /// <summary>
    /// 切换页面：删除页面外的控制器，再显示或创建页面列出的控制器（类名数组）
    /// </summary>
    public void add_control_json(JSONNode page)
    {
        List<string> keys = new List<string>();
        // A null page gives an empty key list, so every registered controller is deleted.
        for (int i = 0; page != null && i < page.Count; i++)
        {
            keys.Add(page[i].Value);
        }
        // Iterates a copy of the keys because del_control removes entries, which would break
        // enumeration of the dictionary itself.
        foreach (string key in new List<string>(controls.Keys))
        {
            if (!keys.Contains(key))
            {
                del_control(key);
            }
        }
        foreach (string key in keys)
        {
            add_control(key, null);
        }
    }

    public void del_control(string key)
    {
        ControlBase ctrl;
        if (controls.TryGetValue(key, out ctrl))
        {
            // Removed before Destroy, so a nested del_control for the same key finds nothing.
            controls.Remove(key);
            ctrl.Destroy();
        }
    }

    public void hide_control(string key)
    {
        ControlBase ctrl = get_control(key);
        if (ctrl != null)
        {
            ctrl.hide();
        }
    }

    public ControlBase get_control(string key)
    {
        ControlBase ctrl;
        controls.TryGetValue(key, out ctrl);
        return ctrl;
    }

    public ModelBase get_model(string key)
    {
        ControlBase ctrl = get_control(key);
        if (ctrl == null || ctrl.ModelerGameObj == null)
        {
            return null;
        }
        return ctrl.ModelerGameObj.GetComponent(typeof(ModelBase)) as ModelBase;
    }

    /// <summary>
    /// 调用控制器模型上的方法 method(data)
    /// </summary>
    public void send(string key, string method, object data)
    {
        if (!EventDelegate.Call(get_model(key), method, data))
        {
            Debug.Log("MVCManager.send: no " + key + "." + method);
        }
    }
}
