/*
 * Creates the LevelTurntable model and view, links both to this controller and to each other, and
 * starts the model. On Destroy the model is cleaned up before the base teardown.
 */
using UnityEngine;
public class C_LevelTurntable : ControlBase
{
    public V_LevelTurntable Viewer;
    public M_LevelTurntable Modeler;

    public override void Build()
    {
        name = "LevelTurntable";
        BuildModel(typeof(M_LevelTurntable));
        Modeler = ModelerGameObj.GetComponent(typeof(M_LevelTurntable)) as M_LevelTurntable;
        Modeler.Controler = this;

        BuildView("V_LevelTurntable");
        Viewer = ViewerGameObj.GetComponent(typeof(V_LevelTurntable)) as V_LevelTurntable;
        Modeler.Viewer = Viewer;
        
        // Runs last so the model already holds both its controller and its viewer.
        Modeler.init();
    }

    public override void Destroy()
    {
        Modeler.Destroy();
        base.Destroy();
    }
}
