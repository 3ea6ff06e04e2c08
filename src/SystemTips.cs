/*
 * Shows one message and destroys its own object two seconds after setText starts the coroutine.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 浮动提示：显示文字，约 2 秒后销毁
/// </summary>
public class SystemTips : MonoBehaviour
{
    public UILabel Text;

    public void setText(string msg)
    {
        Text.text = msg;
        StartCoroutine(close());
    }

    private IEnumerator close()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
