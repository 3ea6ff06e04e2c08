/*
 * Builds the growth-project screen by creating its model and view, linking both to this
 * controller, and destroying the model before the base cleanup.
 */
using UnityEngine;

public class C_GrowthProject : ControlBase
{
	
	public V_GrowthProject 	Viewer;		//每个控制器 都有一个对应的视图
	public M_GrowthProject 	Modeler;	//每个控制器 都有一个对应的模型

	public override void Build ()
	{
		name = "GrowthProject";
		BuildModel(typeof(M_GrowthProject));									//构建模型
		Modeler            = ModelerGameObj.GetComponent(typeof(M_GrowthProject))as M_GrowthProject;
		Modeler.Controler  = this;												//put the controller into the model

		BuildView("V_GrowthProject");										//构建视图
		Viewer        = ViewerGameObj.GetComponent(typeof(V_GrowthProject))as V_GrowthProject;
		Modeler.Viewer= Viewer;

		// By this point the model already holds both its controller and its view.
		Modeler.init();
	}
	
	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}

}
