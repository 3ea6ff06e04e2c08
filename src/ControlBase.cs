/*
 * Base for screen and item controllers: subclasses set name, call BuildModel to make a named
 * GameObject carrying their model component, then either call BuildView to instantiate a prefab or
 * assign a ViewerGameObj they were given; show, hide and Destroy then act on those two objects.
 */
using System;
using UnityEngine;

/// <summary>
/// 控制器基类：建立模型（场景根下的 GameObject）和视图（NGUIRoot 下的预制体）
/// </summary>
public class ControlBase
{
    public string name;
    public GameObject ModelerGameObj;
    public GameObject ViewerGameObj;

    protected MainCore _root;

    public ControlBase()
    {
        // Every controller takes MainCore from the SceneConfig singleton when it is constructed.
        _root = SceneConfig.instance()._root;
    }

    public virtual void Build()
    {
    }

    public GameObject BuildModel(Type modelType)
    {
        // Named from name, so subclasses assign name before calling this.
        ModelerGameObj = new GameObject(name);
        ModelBase model = ModelerGameObj.AddComponent(modelType) as ModelBase;
        // Only components deriving from ModelBase receive _root.
        if (model != null)
        {
            model._root = _root;
        }
        return ModelerGameObj;
    }

    public void BuildView(string prefabName)
    {
        GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/" + prefabName)) as GameObject;
        obj.name = prefabName;
        // Parenting keeps the world transform, so local position and scale are reset afterwards.
        obj.transform.parent = SceneConfig.instance().NGUIRoot;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        ViewerGameObj = obj;
    }

    public virtual void show()
    {
        if (ViewerGameObj != null)
        {
            ViewerGameObj.SetActive(true);
        }
    }

    public virtual void hide()
    {
        if (ViewerGameObj != null)
        {
            ViewerGameObj.SetActive(false);
        }
    }

    public virtual void Destroy()
    {
        if (ViewerGameObj != null)
        {
            UnityEngine.Object.Destroy(ViewerGameObj);
        }
        if (ModelerGameObj != null)
        {
            UnityEngine.Object.Destroy(ModelerGameObj);
        }
    }
}
