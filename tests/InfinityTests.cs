/*
 * Plays the endless mode and the ad version end to end through Play sessions. Clear and SetHonor
 * prepare rounds and the Infinity_Honor balance, the tests buy store items and lose rounds, and
 * the screen text and People stat show the outcome. The ad checks turn the network on through the
 * engine's static Application.internetReachability, so the same test first sees the request to
 * connect and then the path after the ad callback.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameManager_ControlCenter.Game_State;

// J16 and J17: the endless mode with its store, and the ad version's branches.
public class InfinityTests
{
    // Judges the visitors rightly until the round's goal is met.
    static void Clear(Play p)
    {
        // The label reads "done/goal", so a round is met when both halves match, as in "3/3";
        // "2/3" goes on. The 40-step cap ends the loop if the goal is never reached.
        for (int n = 0; n < 40 && p.Game.m_UI.People_Need_Label.text.Split('/') is var c && c[0] != c[1]; n++)
        {
            // Outside the Play state no visitor is waiting, so half a second passes instead of a
            // judgement.
            if (p.Game.m_Game_State != State.Play) { p.Host.Advance(0.5f); continue; }
            var visitor = p.Game.m_DataLoad.info_Character.dataArray[p.Get<int>("Character_Idx")];
            // The right verdict is true when the visitor's Specify is 0 or its Z_type is 1, and
            // false otherwise.
            p.Run("Next_Stage_Chapter " + (visitor.Specify == 0 || visitor.Z_type == 1));
        }
    }

    static void SetHonor(Play p, int honor) =>
        typeof(GameManager_ControlCenter).GetField("Infinity_Honor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(p.Game, honor);

    [Fact]
    public void Endless_rounds_grow_and_a_lost_round_ends_in_a_reload()
    {
        using var p = new Play();
        var briefing = p.Run("Set_Infinity");
        Assert.Equal(5, briefing.Split("Hint_Icon=").Length - 1);
        Assert.Contains("Infinity_Honor: 0", briefing);
        Assert.Contains("People_Need_Label: 0/3", p.Run("Stage_Set", "wait 1"));
        Clear(p);
        // Clearing the first round's goal of 3 raises Infinity_Honor from 0 to 3.
        Assert.Contains("Infinity_Honor: 3", p.Screen);
        p.Run("wait 60", "Game_Over");
        Assert.Contains("Day_Label: Day / 2", p.Run("Result_Day", "wait 1"));
        // The second round's goal grows from 3 to 4.
        Assert.Contains("People_Need_Label: 0/4", p.Run("Stage_Set", "wait 1"));
        var lost = p.Run("wait 60", "Game_Over");
        Assert.Contains("Continue_AD", lost);
        Assert.Contains("Infinity_Score", lost);
        // Without a network, continuing after the lost round asks for a connection.
        Assert.Contains("Connect_Internet_Continue", p.Run("Next_Set_Infinity true"));
        Assert.Contains("BG_Sprite=ed_1", p.Run("Result_Day"));
        Assert.Contains("buttons: Infinity_Play_Button New_Game_Button", p.Run("click End_Button"));
        Assert.Equal(GameManager_ControlCenter.Game_Mode.Normal, p.Game.m_Game_Mode);
    }

    [Fact]
    public void Store_sells_each_item_once_a_round_for_its_price()
    {
        using var p = new Play();
        p.Run("Set_Infinity", "Store_Open");
        Assert.Contains("Item_Label: More time / (20 s)", p.Screen);
        Assert.Contains("Item_Count_Label: 3", p.Screen);
        p.Run("click Store_Item 2");
        Assert.False(p.Game.m_UI.Confirm.Infinity_Store_Grid.GetChild(1).GetComponent<Controller_Infinity_Item>().Item_Check.activeSelf);
        SetHonor(p, 4);
        // With 4 honor the item costs 3, which leaves 1. The second click charges nothing, so each
        // item sells once a round.
        p.Run("click Store_Item 2", "click Store_Item 2");
        Assert.Equal(1, p.Get<int>("Infinity_Honor"));
        Assert.True(p.Game.m_UI.Confirm.Infinity_Store_Grid.GetChild(1).GetComponent<Controller_Infinity_Item>().Item_Check.activeSelf);
        Assert.Contains("Item_Icon=Item_Reduce_Goal", p.Run("Store_Open", "Stage_Set", "wait 1"));
        // The goal-reducing item lowers the first round's goal from 3 to 2.
        Assert.Contains("People_Need_Label: 0/2", p.Screen);
    }

    [Fact]
    public void Store_items_add_time_shield_a_mistake_and_add_people()
    {
        using var p = new Play();
        p.Run("Set_Infinity", "Store_Open");
        SetHonor(p, 10);
        float time = p.Get<float>("Time_Left_Enemy");
        p.Run("click Store_Item 1", "click Store_Item 3", "click Store_Item 4", "Store_Open", "Stage_Set", "wait 1");
        // The time item (20 s on its label) adds more than 17 s to the round.
        Assert.True(p.Get<float>("Time_Left_Enemy") > time + 17f);
        var visitor = p.Game.m_DataLoad.info_Character.dataArray[p.Get<int>("Character_Idx")];
        // A wrong verdict on purpose; with the shield bought, People stays at 10.
        p.Run("Next_Stage_Chapter " + !(visitor.Specify == 0 || visitor.Z_type == 1), "wait 4");
        Assert.Equal(10, p.Stat.People);
        // The item that adds people gives 5 more at the round's end: 10 becomes 15.
        Assert.Contains("Info_Left: 10 +5", p.Run("wait 80", "Game_Over"));
        Assert.Equal(15, p.Stat.People);
    }

    [Fact]
    public void Ad_version_asks_for_a_network_then_its_callback_goes_on()
    {
        using (var p = new Play(ad: true, save: Play.Save(5)))
        {
            p.Load();
            p.Run("Stage_Set", "wait 90", "Game_Over");
            Assert.Contains("Connect_Internet", p.Run("Result_Day"));
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            // Once the network is on, the ad reports back and the result goes on to the ending
            // sprite.
            Assert.Contains("BG_Sprite=ed_1", p.Run("Connect_Internet"));
        }
        using (var p = new Play(ad: true))
        {
            Assert.Contains("Connect_Internet", p.Run("Set_Infinity"));
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Assert.Contains("Hint_Icon=", p.Run("Set_Infinity"));
            p.Run("Stage_Set", "wait 1");
            var visitor = p.Game.m_DataLoad.info_Character.dataArray[p.Get<int>("Character_Idx")];
            // A wrong verdict and a lost round move People away from 10.
            p.Run("Next_Stage_Chapter " + !(visitor.Specify == 0 || visitor.Z_type == 1), "wait 60", "Game_Over");
            Assert.NotEqual(10, p.Stat.People);
            // Continuing through the ad sets People back to 10 and Infinity_Honor to 0.
            Assert.Contains("People_Label: 10", p.Run("Next_Set_Infinity true"));
            Assert.Contains("Infinity_Honor: 0", p.Screen);
        }
    }
}
