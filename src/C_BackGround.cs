/*
 * Builds only the V_BackGround view; it has no model or fields.
 */
using UnityEngine;

using SimpleJSON;

	
	public class C_BackGround : ControlBase
	{
		public override void Build()
		{
			BuildView("V_BackGround");
		}
	}
