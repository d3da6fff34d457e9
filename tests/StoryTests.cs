/*
 * Plays story days through the host. Each test writes a save at a chosen day, loads it with
 * Play.Load and types the commands a player would. It then checks the screen text, the live
 * Player_Stat or the file on disk. Visitors are judged with Next_Stage_Chapter true or false, time
 * passes with wait lines, and Game_Over, Result_Day and Ending step through the end of the day.
 * EndDay bundles that sequence for the ending tests.
 */
using System.IO;
using Xunit;
using Favor = GameManager_ControlCenter.Favor;
using SaveData = GameManager_ControlCenter.Player_Save_Data;

// J2-J10 and J18: a story day from the title tutorial to an ending, through the host.
public class StoryTests
{
    static readonly string[] Next = { "Next_Openning_Set" };

    [Fact]
    public void Title_tutorial_tells_seven_lines_then_day_one()
    {
        using var p = new Play();
        Assert.Contains("TextLabel: The world fell apart.", p.Run("Tutorial_Set"));
        Assert.Contains("Background_Sprite=bg_1", p.Screen);
        p.Run("Tutorial_Set", "Tutorial_Set", "Tutorial_Set", "Tutorial_Set", "Tutorial_Set");
        // The seventh call shows the supervisor's last line, and the eighth moves on to the DAY 1
        // card.
        Assert.Contains("Character_Name: Supervisor", p.Run("Tutorial_Set"));
        Assert.Contains("TextLabel: Good luck, guard.", p.Screen);
        Assert.Contains("m_label: DAY 1", p.Run("Tutorial_Set"));
    }

    [Fact]
    public void Opening_decision_sets_key_and_favour_then_saves_and_briefs()
    {
        using var p = new Play();
        Assert.Contains("TextLabel: First day, rookie.", p.Run("Openning_Set", "wait 1"));
        // Five lines pass before the sixth asks the question.
        for (int i = 0; i < 5; i++) p.Run("Next_Openning_Set");
        Assert.Contains("TextLabel: Will you help the child?", p.Run("Next_Openning_Set"));
        Assert.Contains("Decision_UILabelList1: Refuse", p.Run("Open_Decision_Set"));
        // Choice 1 is the second option, Refuse, shown as label 1.
        Assert.Contains("TextLabel: Cold of you.", p.Run("Open_Day_Choice 1"));
        Assert.Equal("Refuse", p.Stat.Find_Key("Day_1_Open"));
        // Refusing moves Belle down one and Neo up one from zero.
        Assert.Equal((-1, 1), (p.Stat.Favorlist.Belle, p.Stat.Favorlist.Neo));
        Assert.Contains("Paper_Label: News 0: the infection spreads.", p.Run("Next_Openning_Set", "Next_Openning_Set", "Next_Openning_Set"));
        Assert.Contains("Info_Label1: [000000]Hint 1: check the eyes.[-]", p.Screen);
        // After the briefing, the slot on disk already holds day 0 and the chosen key.
        var saved = GeneralClass.Data_Load<SaveData>("PlayerData.dat").Play_DataList[0];
        Assert.Equal((0, "Refuse"), (saved.Day, saved.Find_Key("Day_1_Open")));
    }

    [Fact]
    public void Opening_skip_after_the_game_was_cleared_stops_at_decisions_and_the_end()
    {
        using var p = new Play(save: Play.Save(-1, clear: true));
        Assert.Contains("Skip_Button", p.Run("Openning_Set", "wait 1"));
        // In a cleared game, skipping stops at the question instead of passing it, and after the
        // choice runs on to the info button.
        Assert.Contains("TextLabel: Will you help the child?", p.Run("Next_Openning_Set_Skip"));
        p.Run("Open_Decision_Set", "Open_Day_Choice 0");
        Assert.Contains("Info_OpenButton", p.Run("Next_Openning_Set_Skip"));
    }

    [Fact]
    public void Briefing_then_the_gate_opens_on_a_visitor_with_three_questions()
    {
        using var p = new Play(save: Play.Save(1));
        // The briefing paper matches the slot's day: News 1 for day 1.
        Assert.Contains("Paper_Label: News 1: the infection spreads.", p.Load());
        var gate = p.Run("Stage_Set", "wait 1");
        Assert.Contains("InfoLabel: Smells of rot.", gate);
        Assert.Equal(3, gate.Split("Quest_Button=").Length - 1);
        Assert.Contains("music: BG_Gate", gate);
    }

    [Fact]
    public void Checkpoint_questions_answers_and_the_timer()
    {
        using var p = new Play(save: Play.Save(4));
        p.Load();
        p.Run("Stage_Set", "wait 1");
        float timer = p.Game.m_UI.Timer.value;
        // Question 2's answer shows in the talk box, and skipping it leaves two buttons, so an
        // asked question is removed.
        Assert.Contains("m_TalkBox_Label: Here, they're clean.", p.Run("click Quest_Button 2"));
        Assert.Equal(2, p.Run("click m_TalkBox_Skip").Split("Quest_Button=").Length - 1);
        // Door calls toggle: the first plays the open animation, the second the close one.
        p.Run("Iron_Door_Open");
        Assert.Equal("Iron_Door_Open", p.Game.m_UI.Door.GetComponent<UnityEngine.Animation>().playing);
        p.Run("Iron_Door_Open");
        Assert.Equal("Iron_Door_Close", p.Game.m_UI.Door.GetComponent<UnityEngine.Animation>().playing);
        Assert.True(p.Game.m_UI.Timer.value < timer);
    }

    // Pass or reject, as each kind counts it: day 1 a human, day 2 a zombie, day 3 kind 1 (reversed).
    [Theory]
    [InlineData(0, true, "People_Label: 11", "1/1")]
    [InlineData(0, false, "People_Label: 7", "0/1")]
    [InlineData(1, true, "People_Label: 7", "0/1")]
    [InlineData(1, false, "People_Label: 11", "1/1")]
    [InlineData(2, true, "People_Label: 11", "1/1")]
    [InlineData(2, false, "People_Label: 7", "0/1")]
    public void Judgement_changes_people_and_the_count(int day, bool pass, string people, string count)
    {
        using var p = new Play(save: Play.Save(day));
        p.Load();
        // People start at Play.Save's default of 10, so a right call gives 11 and a wrong one 7;
        // for example, passing day 1's zombie gives 10 - 3 = 7 and 0/1.
        var screen = p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter " + pass, "wait 4");
        Assert.Contains(people, screen);
        Assert.Contains("People_Need_Label: " + count, screen);
    }

    [Fact]
    public void Kind_2_enters_by_itself_and_costs_five_seconds()
    {
        using var p = new Play(save: Play.Save(3));
        p.Load();
        p.Run("Stage_Set", "wait 1");
        float left = p.Get<float>("Time_Left_Enemy");
        Assert.Contains("People_Label: 7", p.Run("wait 6"));
        // Six seconds of waiting plus the five-second cost make 11, and the 10.5 threshold leaves
        // half a second of slack.
        Assert.True(left - p.Get<float>("Time_Left_Enemy") > 10.5f);
    }

    [Fact]
    public void Kind_3_is_kept_out_only_by_the_iron_door_and_day_5_clears_by_its_human()
    {
        using var p = new Play(save: Play.Save(4));
        p.Load();
        // The day's first visitor is a human, so passing it is welcomed.
        p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter true");
        Assert.Equal("Welcome in.", p.Game.m_UI.Result.Result_Judge_Text.text);
        // Passing the kind 3 visitor with the door shut lets it in, and opening the door first
        // stops the next one.
        p.Run("wait 3", "Next_Stage_Chapter true");
        Assert.Equal("A zombie got in!", p.Game.m_UI.Result.Result_Judge_Text.text);
        p.Run("wait 2", "Iron_Door_Open", "Next_Stage_Chapter true");
        Assert.Equal("Zombie stopped!", p.Game.m_UI.Result.Result_Judge_Text.text);
        Assert.Contains("People_Label: 11", p.Screen);
        Assert.Contains("People_Need_Label: 1/1", p.Screen);
        // The human counts 1/1, so the day ends with the pass stamp.
        Assert.Contains("Stamp=UI_Stamp_Pass", p.Run("wait 60", "Game_Over"));
    }

    [Fact]
    public void Kind_4_brings_its_stalker_kind_5_turns_away_kind_6_changes_when_questioned()
    {
        using (var p = new Play(save: Play.Save(5)))
        {
            p.Load();
            // The stalker appears with kind 4 as soon as the stage is set, with no wait.
            Assert.Contains("m_Stalker_Skel=Zombie/Zombie_4_S/Idle", p.Run("Stage_Set"));
        }
        using (var p = new Play(save: Play.Save(6)))
        {
            p.Load();
            // Kind 5 leaves and is counted 1/1 without any judgement line.
            Assert.Contains("People_Need_Label: 1/1", p.Run("Stage_Set", "wait 4"));
        }
        using (var p = new Play(save: Play.Save(7)))
        {
            p.Load();
            p.Run("Stage_Set", "wait 1");
            // Asking kind 6 its first question switches it to its change animation.
            Assert.Contains("m_Skel=Zombie/Zombie_6/Change", p.Run("click Quest_Button 1"));
        }
    }

    [Fact]
    public void Ingame_tutorial_of_day_one_and_of_day_eighteen()
    {
        using (var p = new Play(save: Play.Save(0, tutorial: 58)))
        {
            p.Load();
            Assert.Contains("TutorialText: A visitor has come.", p.Run("Stage_Set"));
            // Ten steps lead to the last line, and one more closes the box and shows the need
            // count.
            for (int i = 0; i < 10; i++) p.Run("Tutorial_Box_Setting");
            Assert.Contains("TutorialText: Now begin.", p.Run("Tutorial_Box_Setting"));
            Assert.Contains("People_Need_Label: 0/1", p.Run("Tutorial_Box_Setting"));
            Assert.DoesNotContain("TutorialText", p.Screen);
        }
        using (var p = new Play(save: Play.Save(17, tutorial: 71)))
        {
            p.Load();
            Assert.Contains("TutorialText: We have an iron door now.", p.Run("Stage_Set"));
            p.Run("Tutorial_Box_Setting", "Tutorial_Box_Setting", "Tutorial_Box_Setting");
            Assert.Contains("TutorialText: Be careful.", p.Run("Tutorial_Box_Setting"));
            // This day needs two visitors, shown as 0/2.
            Assert.Contains("People_Need_Label: 0/2", p.Run("Tutorial_Box_Setting"));
        }
    }

    [Fact]
    public void Day_end_by_time_shows_the_shutter_then_the_passed_result()
    {
        using var p = new Play(save: Play.Save(0));
        p.Load();
        p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter true");
        Assert.Contains("Ingame_Close_Character_Talk: Good work.", p.Run("wait 60"));
        var result = p.Run("Game_Over");
        Assert.Contains("Info_People_Pass: 1", result);
        // Left is 10 + 1 = 11 after one right pass, and an ordinary day shows no bonus line.
        Assert.Contains("Info_Left: 11", result);
        Assert.Contains("Stamp=UI_Stamp_Pass", result);
        Assert.DoesNotContain("Bonus", result);
    }

    [Fact]
    public void Supervisor_day_adds_a_bonus_and_favour()
    {
        using var p = new Play(save: Play.Save(9));
        p.Load();
        p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter true", "wait 60");
        Assert.Contains("Info_Bonus: Bonus : 1", p.Run("Game_Over"));
        // People reach 12: 10, plus 1 for the pass, plus the bonus of 1; the supervisor's favour
        // rises to 1.
        Assert.Equal((12, 1), (p.Stat.People, p.Stat.Favorlist.Supervisor));
    }

    [Fact]
    public void Failed_days_end_on_ed_1_or_ed_2_and_the_button_retries_the_day()
    {
        using (var p = new Play(save: Play.Save(1, people: 3)))
        {
            p.Load();
            // With 3 people, a passed zombie leaves none, and the closing talk says the city is
            // empty.
            Assert.Contains("Ingame_Close_Character_Talk: The city is empty.", p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter true", "wait 3"));
            Assert.Contains("Stamp=UI_Stamp_Fail", p.Run("Game_Over"));
            // The failure is shown as ed_2 and recorded as 8 in the clear list.
            Assert.Contains("BG_Sprite=ed_2", p.Run("Result_Day"));
            Assert.Contains(8, p.Game.m_Play_Save_Data.Game_ClearList);
            // End_Button retries the day from its briefing, with people back at 3.
            Assert.Contains("People_Label: 3", p.Run("click End_Button"));
            Assert.Contains("Info_OpenButton", p.Screen);
        }
        using (var p = new Play(save: Play.Save(0)))
        {
            p.Load();
            // With no one judged in sixty seconds the count stays at 0/1, which fails into ed_1,
            // recorded as 7.
            p.Run("Stage_Set", "wait 60", "Game_Over");
            Assert.Contains("BG_Sprite=ed_1", p.Run("Result_Day"));
            Assert.Contains(7, p.Game.m_Play_Save_Data.Game_ClearList);
        }
    }

    [Fact]
    public void Evening_talks_a_decision_and_the_next_day()
    {
        using var p = new Play(save: Play.Save(0, keys: ("Day_1_Open", "Help")));
        p.Load();
        p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter true", "wait 60", "Game_Over");
        Assert.Contains("buttons: ButtonList0 ButtonList1 ButtonList2", p.Run("Result_Day"));
        Assert.Contains("TextLabel: Good job today.", p.Run("Result_Day_Talk Brian"));
        Assert.Contains("TextLabel: See you tomorrow.", p.Run("Next_Result_Day_Talk"));
        p.Run("Result_Day_Talk Belle", "Result_Decision_Set");
        // Choice 0 records Day_1_Close as Yes and lifts Belle from 0 to 1.
        Assert.Contains("TextLabel: Alright.", p.Run("Result_Day_Choice 0"));
        Assert.Equal(("Yes", 1), (p.Stat.Find_Key("Day_1_Close"), p.Stat.Favorlist.Belle));
        // The next-day button appears once this last talk is reached.
        Assert.Contains("Next_Day_Button", p.Run("Result_Day_Talk Alan"));
        Assert.Contains("m_label: DAY 2", p.Run("Next_Day"));
    }

    /// <summary>
    /// Loads slot 0, judges one visitor and waits 120 seconds, past the sixty-second day, then
    /// returns the result and evening screen.
    /// </summary>
    static string EndDay(Play p, string judgement)
    {
        p.Load();
        p.Run("Stage_Set", "wait 1", "Next_Stage_Chapter " + judgement, "wait 120", "Game_Over");
        return p.Run("Result_Day", "wait 1");
    }

    [Fact]
    public void Ending_under_a_key_finishes_records_it_and_resets_all()
    {
        using var p = new Play(save: Play.Save(1, keys: ("Day_2_Open", "Run")));
        // With the Run key set, the day's end goes to this ending story instead of the evening.
        Assert.Contains("TextLabel: We ran away.", EndDay(p, "false"));
        Assert.Contains("music: BG_End", p.Screen);
        Assert.Contains("End_Label: End", p.Run("Ending"));
        Assert.Contains(1, p.Game.m_Play_Save_Data.Game_ClearList);
        Assert.Contains("buttons: Infinity_Play_Button New_Game_Button", p.Run("click End_Button"));
        // End_Button returns to the title, and slot 0 on disk is reset to day -1.
        Assert.Equal(-1, GeneralClass.Data_Load<SaveData>("PlayerData.dat").Play_DataList[0].Day);
    }

    [Fact]
    public void Finish_event_ending_goes_on_to_the_next_day()
    {
        using var p = new Play(save: Play.Save(2));
        Assert.Contains("TextLabel: An alarm rang at night.", EndDay(p, "true"));
        // This ending goes on: day 2 plays as DAY 3, so the next card is DAY 4.
        Assert.Contains("m_label: DAY 4", p.Run("Ending", "wait 1"));
    }

    // Ending B of day 2 holds when Belle >= 1, Neo < 0, Supervisor <= 0, Strength = 0 and Lora_Mom > -1.
    [Theory]
    [InlineData(1, 0, 0, -1, 0, true)]
    [InlineData(0, 0, 0, -1, 0, false)]
    [InlineData(1, 0, 0, 0, 0, false)]
    [InlineData(1, 1, 0, -1, 0, false)]
    [InlineData(1, 0, 1, -1, 0, false)]
    [InlineData(1, 0, 0, -1, -1, false)]
    public void Ending_favour_marks(int belle, int supervisor, int strength, int neo, int lora, bool ends)
    {
        // Favor takes belle, supervisor, strength, two zeroes, neo and lora here, and each false
        // row breaks one condition that the first row meets.
        using var p = new Play(save: Play.Save(1, favor: new Favor(belle, supervisor, strength, 0, 0, neo, lora)));
        p.Load();
        // Ending runs straight after the load, without playing the day.
        var screen = p.Run("Ending", "wait 1");
        Assert.Equal(ends, screen.Contains("TextLabel: Belle trusts you."));
        // When the ending does not hold, the next-day button shows instead.
        Assert.Equal(!ends, screen.Contains("Next_Day_Button"));
    }

    [Fact]
    public void Reset_all_returns_to_the_title_and_quit_ends()
    {
        using var p = new Play(save: Play.Save(5));
        p.Load();
        Assert.Contains("buttons: Infinity_Play_Button New_Game_Button", p.Run("Reset_All"));
        // Reset_All sets slot 0 on disk to day -1, while the live stat is back at day 0.
        Assert.Equal(-1, GeneralClass.Data_Load<SaveData>("PlayerData.dat").Play_DataList[0].Day);
        Assert.Equal(0, p.Stat.Day);
        p.Run("Quit");
        Assert.True(p.Host.Quit);
    }
}
