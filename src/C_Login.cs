/*
 * Builds the M_Login model and V_Login view, gives the model this controller and the view, then
 * calls its init.
 */
using UnityEngine;


	public class C_Login:ControlBase
	{
		public V_Login Viewer;
		public M_Login Modeler;
		
		public override void Build()
		{
			name = "Login";
			BuildModel (typeof(M_Login));
			Modeler = ModelerGameObj.GetComponent (typeof(M_Login)) as M_Login;
			Modeler.Controler = this;
			
			BuildView("V_Login");
			Viewer = ViewerGameObj.GetComponent (typeof(V_Login)) as V_Login;
			Modeler.Viewer = Viewer;
			Modeler.init ();
		}
	}
