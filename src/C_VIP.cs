/*
 * Assembles the VIP screen by creating its model, then loading its view, and linking both to this
 * controller. The model's init runs last, after its Viewer field is set.
 */
using UnityEngine;

public class C_VIP : ControlBase
{
    public V_VIP Viewer;
    public M_VIP Modeler;

    public override void Build()
    {

        this.name="VIP";

        this.BuildModel(typeof(M_VIP));
        this.Modeler=this.ModelerGameObj.GetComponent(typeof(M_VIP)) as M_VIP;
        this.Modeler.Controler=this;
        
        
        this.BuildView("V_VIP");
        this.Viewer=this.ViewerGameObj.GetComponent(typeof(V_VIP)) as V_VIP;
        this.Modeler.Viewer=this.Viewer;
        this.Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();

    }
}
