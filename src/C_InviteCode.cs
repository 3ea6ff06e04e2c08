/*
 * Builds the M_InviteCode model and V_InviteCode view, gives the model this controller and the
 * view, then calls init, which needs the view's confirm button.
 */
using UnityEngine;


	public class C_InviteCode :ControlBase
	{
		public V_InviteCode Viewer;
		public M_InviteCode Modeler;
		
		public override void Build()
		{
			name = "InviteCode";
			BuildModel (typeof(M_InviteCode));
			Modeler = ModelerGameObj.GetComponent (typeof(M_InviteCode)) as M_InviteCode;
			Modeler.Controler = this;
			
			BuildView("V_InviteCode");
			Viewer = ViewerGameObj.GetComponent (typeof(V_InviteCode)) as V_InviteCode;
			Modeler.Viewer = Viewer;
			Modeler.init ();
		}
	}
