/*
 * Builds only the V_SelfLogin view, with no model attached.
 */
using UnityEngine;

	public class C_SelfLogin : ControlBase
	{
	
		public override void Build()
		{
			BuildView("V_SelfLogin");
		}
	}
