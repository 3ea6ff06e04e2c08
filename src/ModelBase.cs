/*
 * Gives each model component the scene's MainCore; SceneConfig.Awake must run first.
 */
using UnityEngine;

/// <summary>
/// 数据模型基类
/// </summary>
public class ModelBase : MonoBehaviour
{
    protected internal MainCore _root = SceneConfig.instance()._root;
}
