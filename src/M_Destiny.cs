using SimpleJSON;

/// <summary>
/// 数据模块， 缘分
/// </summary>
public class M_Destiny:ModelBase
{
	public V_Destiny Viewer;
	public C_Destiny Controler;

	/// <summary>
	/// Called by C_Destiny.Build after Viewer and Controler are assigned.
	/// </summary>
	public void init()
	{
	}

	public void Destroy()
	{
	}
}
