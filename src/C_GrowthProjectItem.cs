/*
 * Sets up one growth-project list entry. Unlike the screen controller, it builds no view of its
 * own: it adopts the view object passed in, parents the new model under the given transform, and
 * links model, view and controller before init.
 */
using UnityEngine;

public class C_GrowthProjectItem : ControlBase
{
	public V_GrowthProjectItem 	Viewer;		//每个控制器 都有一个对应的视图
	public M_GrowthProjectItem 	Modeler;	//每个控制器 都有一个对应的模型
	
	public void Build (GameObject _viewer, Transform _parent)
	{
		name = "GrowthProjectItem";
		GameObject gameobj = BuildModel(typeof(M_GrowthProjectItem));		//构建模型
		gameobj.transform.parent = _parent;
		Modeler            = ModelerGameObj.GetComponent(typeof(M_GrowthProjectItem))as M_GrowthProjectItem;
		Modeler.Controler  = this;											//用modler记录它的 controller

		ViewerGameObj    = _viewer;											//构建视图
		Viewer           = ViewerGameObj.GetComponent(typeof(V_GrowthProjectItem))as V_GrowthProjectItem;
		Modeler.Viewer   = Viewer;

		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
