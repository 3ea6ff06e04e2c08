/*
 * Builds the VIP welfare screen: the model is created and linked to this controller, then the view
 * is loaded and handed to the model before init runs. Destroy tears down the model before the base
 * controller.
 */
using UnityEngine;

public class C_VIPWelfare : ControlBase
{
    public V_VIPWelfare Viewer;
    public M_VIPWelfare Modeler;

    public override void Build()
    {
        this.name = "VIPWelfare";

        this.BuildModel(typeof(M_VIPWelfare));
        this.Modeler = this.ModelerGameObj.GetComponent(typeof(M_VIPWelfare)) as M_VIPWelfare;
        this.Modeler.Controler = this;

        this.BuildView("V_VIPWelfare");
        this.Viewer = this.ViewerGameObj.GetComponent(typeof(V_VIPWelfare)) as V_VIPWelfare;
        this.Modeler.Viewer = this.Viewer;
        this.Modeler.init();
    }

    public override void Destroy()
    {
        this.Modeler.Destroy();
        base.Destroy();
    }

}
