/*
 * Drives MVCManager and EventCenter through a Play session to pin down four things: how controls
 * are shown again after hiding, how they are replaced when re-added, how a page switch drops them,
 * and how a queued event reaches its listeners. Player.RunUntilIdle follows each step whose effect
 * is deferred, so the asserts see the settled state.
 */
using SimpleJSON;
using UnityEngine;
using Xunit;

/// <summary>The rules of MVCManager and EventCenter that every screen rests on.</summary>
public class FrameworkTests
{
    [Fact]
    public void ControlsAreShownAgainKeptOnReAddAndRemovedByAPageSwitch()
    {
        using (Play p = new Play("{}"))
        {
            MVCManager mvc = p.Root.MVCManagerInc;
            p.Open("C_Destiny");
            ControlBase first = mvc.get_control("C_Destiny");
            mvc.hide_control("C_Destiny");
            Assert.False(first.ViewerGameObj.activeSelf);
            p.Open("C_Destiny");
            // Opening a hidden control reuses the same instance and shows its view again.
            Assert.Same(first, mvc.get_control("C_Destiny"));
            Assert.True(first.ViewerGameObj.activeSelf);

            mvc.add_control("C_Destiny", new C_Destiny());
            Player.RunUntilIdle();
            Assert.NotSame(first, mvc.get_control("C_Destiny"));
            // Unity's overloaded != is used, not Assert.NotNull, so a destroyed view would count
            // as null. The replaced control's view stays alive.
            Assert.True(first.ViewerGameObj != null);

            // Deleting an unknown key must pass without a logged error, which NoErrors at the end
            // would catch.
            mvc.del_control("C_Nothing");
            Assert.Null(mvc.get_model("C_Nothing"));

            ControlBase second = mvc.get_control("C_Destiny");
            mvc.add_control_json(p.Root.MVCConfig["Generals"]);
            Player.RunUntilIdle();
            // The page switch must destroy the old control's view, again judged by Unity's ==.
            Assert.True(second.ViewerGameObj == null);
            Assert.Null(mvc.get_control("C_Destiny"));
            Assert.NotNull(mvc.get_model("C_Generals"));
            p.NoErrors();
        }
    }

    [Fact]
    public void SendReachesTheModelAndEventsSkipDestroyedListeners()
    {
        using (Play p = new Play("{}"))
        {
            MVCManager mvc = p.Root.MVCManagerInc;
            p.Open("C_BattleProxy");
            JSONNode type = new JSONClass();
            type["typevalue"] = "4";
            mvc.send("C_BattleProxy", "setClickType", type);
            // The string "4" in typevalue comes back as the int 4 from the model.
            Assert.Equal(4, (mvc.get_model("C_BattleProxy") as M_BattleProxy).getClickType());

            // C_Login keeps its listener when its page goes (it has no Destroy): the event must pass it by
            mvc.add_control_json(p.Root.MVCConfig["Home"]);
            Player.RunUntilIdle();
            EventCenter.instance().asyn_send(null, "Php_arealist", JSON.Parse("{\"code\":\"0\",\"content\":{\"arealist\":[{\"id\":\"1\",\"name\":\"S1\"}]}}"));
            // asyn_send only queues the event. It stays counted until RunUntilIdle drains it.
            Assert.Equal(1, EventCenter.instance().Count);
            Player.RunUntilIdle();
            Assert.Equal(0, EventCenter.instance().Count);
            Assert.DoesNotContain("S1", p.Screen);
            p.NoErrors();
        }
    }
}
