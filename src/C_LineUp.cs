/*
 * Builds and links the M_LineUp model and V_LineUp view, initialising the model last; Destroy lets
 * the model unregister its listener and release textures before the base teardown.
 */
using SimpleJSON;

public class C_LineUp:ControlBase
{
	public V_LineUp Viewer;
	public M_LineUp Modeler;
	
	public override void Build()
	{
		name = "LineUp";
		BuildModel (typeof(M_LineUp));
		Modeler = ModelerGameObj.GetComponent (typeof(M_LineUp)) as M_LineUp;
		Modeler.Controler = this;
		
		BuildView("V_LineUp");
		Viewer = ViewerGameObj.GetComponent (typeof(V_LineUp)) as V_LineUp;
		Modeler.Viewer = Viewer;
		Modeler.init ();
	}

	public override void Destroy()
	{
		Modeler.Destroy();
		base.Destroy();
	}
}
