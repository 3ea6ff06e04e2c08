/*
 * Builds the M_CreatRole model and V_CreatRole view, gives the model this controller and the view,
 * and calls init last because init wires the view's buttons.
 */
using UnityEngine;

	public class C_CreatRole :ControlBase
	{
		public V_CreatRole Viewer;
		public M_CreatRole Modeler;

		public override void Build()
		{
			name = "CreatRole";
			BuildModel (typeof(M_CreatRole));
			Modeler = ModelerGameObj.GetComponent (typeof(M_CreatRole)) as M_CreatRole;
			Modeler.Controler = this;
			
			BuildView("V_CreatRole");
			Viewer = ViewerGameObj.GetComponent (typeof(V_CreatRole)) as V_CreatRole;
			Modeler.Viewer = Viewer;
			Modeler.init ();
		}
	}
