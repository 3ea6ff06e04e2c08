/*
 * Builds the weekend shop screen by creating its model, then loading its view, and linking both to
 * this controller. The model's init runs only after both links are set.
 */
using UnityEngine;

public class C_WeekenShop : ControlBase
{
    public V_WeekenShop Viewer;
    public M_WeekenShop Modeler;

    public override void Build()
    {

        this.name="WeekenShop";

        this.BuildModel(typeof(M_WeekenShop));
        this.Modeler=this.ModelerGameObj.GetComponent(typeof(M_WeekenShop)) as M_WeekenShop;
        this.Modeler.Controler=this;
        
        
        this.BuildView("V_WeekenShop");
        this.Viewer=this.ViewerGameObj.GetComponent(typeof(V_WeekenShop)) as V_WeekenShop;
        this.Modeler.Viewer=this.Viewer;
        this.Modeler.init();
    }
}
