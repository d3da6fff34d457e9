/*
 * Drives the menu screens through Play. Each test writes a save, loads a slot, types commands to
 * the host and checks the returned screen text or live game objects. Several checks read
 * PlayerData.dat back through GeneralClass.Data_Load, so they see what reached the disk and not
 * only what is held in memory.
 */
using System.Linq;
using Xunit;
using SaveData = GameManager_ControlCenter.Player_Save_Data;

// J11-J15 and J20: the info book, newspapers, options, save slots, the ending collection and music.
public class MenuTests
{
    [Fact]
    public void Info_book_turns_zombie_pages_by_two_and_hint_pages_by_eight()
    {
        // Slot 0 is at day 8 and slot 1 is moved to day 0, so loading slot 1 later shows whether
        // the book keeps the pages turned under slot 0.
        var save = Play.Save(8);
        save.Play_DataList[1].Day = 0;
        using var p = new Play(save: save);
        p.Load();
        // The first zombie page holds kinds 0 and 1, and with nothing before it only the right
        // arrow shows.
        var page = p.Run("Info_BookPage_Open -");
        Assert.Contains("Description: Zombie kind 0.", page);
        Assert.Contains("Description_02: Zombie kind 1.", page);
        Assert.Contains("RightButton", page);
        Assert.DoesNotContain("LeftButton", page);
        // One arrow press moves two kinds on, so Description now holds kind 2 and both arrows
        // show.
        page = p.Run("Page_Arrow Right");
        Assert.Contains("Description: Zombie kind 2.", page);
        Assert.Contains("LeftButton RightButton", page);
        page = p.Run("Info_BookPage_Fly_Open -");
        // Hint labels are numbered from 1 on each page, so label 7 of page one holds hint 7, and
        // no label is left showing empty colour tags.
        Assert.Contains("Info_Fly_LabelList7: [000000]Hint 7: check the eyes.[-]", page);
        Assert.DoesNotContain("[000000][-]", page);
        Assert.DoesNotContain("Description", page);
        page = p.Run("Page_Arrow Right");
        // The second page starts at hint 9, eight on from page one, and no label 2 means there is
        // no hint 10 at this day.
        Assert.Contains("Info_Fly_LabelList1: [000000]Hint 9: check the eyes.[-]", page);
        Assert.DoesNotContain("Info_Fly_LabelList2", page);
        Assert.Contains("LeftButton", page);
        Assert.DoesNotContain("Info_Fly_LabelList", p.Run("Info_BookPage_Close"));
        // The pages are turned away from the start before slot 1 is loaded, so the checks below
        // catch page state carried across loads.
        p.Run("Info_BookPage_Open -", "Page_Arrow Right", "Page_Arrow Right", "Game_Data_Open Load", "Game_Data_Load 1");
        page = p.Run("Info_BookPage_Open -");
        Assert.Contains("Description: Zombie kind 0.", page);
        Assert.DoesNotContain("LeftButton", page);
        Assert.Contains("Info_Fly_LabelList1: [000000]Hint 1: check the eyes.[-]", p.Run("Info_BookPage_Fly_Open -"));
    }

    [Fact]
    public void Newspapers_of_the_days_so_far()
    {
        using var p = new Play(save: Play.Save(10));
        p.Load();
        var papers = p.Run("Info_NewsPage_Open");
        // Splitting on the prefix gives one more part than there are labels, hence the minus one:
        // day 10 shows six papers.
        Assert.Equal(6, papers.Split("m_Label: News").Length - 1);
        Assert.Contains("m_Label: News 5: the infection spreads.", papers);
        var grid = p.Game.m_UI.Info_News_Grid;
        var placed = Enumerable.Range(0, grid.childCount).Select(grid.GetChild).Where(t => t.gameObject.activeSelf);
        // Six distinct x positions among the active children mean each paper sits in its own place
        // instead of stacking.
        Assert.Equal(6, placed.Select(t => t.localPosition.x).Distinct().Count());
        Assert.DoesNotContain("m_Label: News", p.Run("Info_NewsPage_Close"));
    }

    [Fact]
    public void Options_turn_sound_off_change_language_and_save_on_close()
    {
        using var p = new Play(save: Play.Save(1));
        p.Load();
        var options = p.Run("Option_Page_Open");
        Assert.Contains("Option_SaveButtonList0 Option_SaveButtonList1 Option_SaveButtonList2", options);
        Assert.Contains("LanguageList1=Check_Box_On", options);
        // Each Option_Sound_Set call toggles one channel, and since the save starts with it on,
        // one call turns it off.
        Assert.Contains("BG_Label: Music off", p.Run("Option_Sound_Set BG"));
        Assert.Contains("BG_Sprite0=Op_Bgm_Off_1", p.Screen);
        Assert.Contains("SF_Label: Effects off", p.Run("Option_Sound_Set SF"));
        Assert.Equal(0f, p.Game.m_Sound.m_Audio_Effect_Player.volume);
        Assert.Contains("Text_0: Новая игра", p.Run("Select_Language Ru true"));
        // Choosing a language with the true flag writes it to disk at once, before the page
        // closes.
        Assert.Equal("Ru", GeneralClass.Data_Load<SaveData>("PlayerData.dat").Language);
        Assert.DoesNotContain("Text_0", p.Run("Option_Page_Close"));
        var saved = GeneralClass.Data_Load<SaveData>("PlayerData.dat");
        // The sound flags are read from the file after closing, so the close is what writes them.
        Assert.False(saved.Sound_BG || saved.Sound_SF);
        Assert.Equal(GameManager_ControlCenter.Game_State.Menu, p.Game.m_Game_State);
    }

    [Fact]
    public void Options_in_play_hide_language_and_the_new_slot()
    {
        using var p = new Play(save: Play.Save(1));
        p.Load();
        // Opened during play, the page drops slot 0's button and the language list, and closing it
        // returns to Play.
        var options = p.Run("Stage_Set", "wait 1", "Option_Page_Open");
        Assert.DoesNotContain("Option_SaveButtonList0", options);
        Assert.DoesNotContain("LanguageList", options);
        p.Run("Option_Page_Close");
        Assert.Equal(GameManager_ControlCenter.Game_State.Play, p.Game.m_Game_State);
    }

    [Fact]
    public void Save_slot_survives_a_restart_and_resumes_day_people_keys_and_its_own_favour()
    {
        // Slot 0 starts at day 0 with 7 people, Belle at 1, Neo at -1 and one key, so each can be
        // checked after the restart.
        using var p = new Play(save: Play.Save(0, people: 7, favor: new GameManager_ControlCenter.Favor(1, 0, 0, 0, 0, -1, 0), keys: ("Day_1_Open", "Help")));
        p.Load();
        var slots = p.Run("Game_Data_Open Save");
        // Day 0 shows as Day : 1, and the empty slot 1 (day -1 from Play.Save) shows a dash.
        Assert.Contains("TextList0: Day : 1 / People : 7", slots);
        Assert.Contains("TextList1: -", slots);
        // Loading slot 1 from the Save panel writes the running game there, then the day is played
        // out to the evening.
        p.Run("Game_Data_Load 1", "Stage_Set", "wait 1", "Next_Stage_Chapter true", "wait 60", "Game_Over", "Result_Day");
        p.Run("Result_Day_Talk Belle", "Result_Decision_Set", "Result_Day_Choice 0", "Option_Page_Open", "Option_Page_Close");
        Assert.Equal(2, p.Stat.Favorlist.Belle);
        // Belle is 2 in memory but 1 in the file's slot 1, so closing the options writes the file
        // without changing the slot's favour.
        Assert.Equal(1, GeneralClass.Data_Load<SaveData>("PlayerData.dat").Play_DataList[1].Favorlist.Belle);
        // A new Host over the same folder starts the game again, so only what was written to disk
        // carries over.
        p.Host = new Host(p.Dir);
        Assert.Contains("TextList1: Day : 1 / People : 7", p.Run("Game_Data_Open Load"));
        var resumed = p.Run("Game_Data_Load 1");
        Assert.Contains("Day_Label: Day / 1", resumed);
        Assert.Contains("People_Label: 7", resumed);
        Assert.Equal("Help", p.Stat.Find_Key("Day_1_Open"));
        Assert.Equal(1, p.Stat.Favorlist.Belle);
    }

    [Fact]
    public void Ending_collection_shows_recorded_endings_and_pages_by_six()
    {
        var save = Play.Save(-1);
        save.Game_ClearList.AddRange(new[] { 1, 7 });
        using var p = new Play(save: save);
        var cards = p.Run("Ending_Scene_Open -");
        Assert.Contains("Name: Escape", cards);
        Assert.Contains("Name: Time over", cards);
        // Two named cards plus four unknown ones make the six cards of the first page.
        Assert.Equal(4, cards.Split("Name: ???").Length - 1);
        Assert.Contains("Ending_Right_Arrow", cards);
        cards = p.Run("Ending_Scene_Open Right");
        Assert.Equal(3, cards.Split("Name: ???").Length - 1);
        Assert.Contains("Ending_Left_Arrow", cards);
        Assert.Contains("Name: Escape", p.Run("Ending_Scene_Open Left"));
        Assert.DoesNotContain("Name:", p.Run("Ending_Scene_Close"));
    }

    [Fact]
    public void Music_plays_by_index_and_name_and_silent_when_off()
    {
        using var p = new Play(save: Play.Save(1));
        Assert.Contains("music: BG_Title volume 1", p.Screen);
        p.Load();
        p.Run("Option_Page_Open", "Option_Sound_Set BG", "Option_Page_Close");
        // With music off, the gate track still starts, only at volume 0.
        Assert.Contains("music: BG_Gate volume 0", p.Run("Stage_Set"));
        p.Game.m_Sound.Audio_Play_BG_String("BG_End");
        Assert.Equal("BG_End", p.Game.m_Sound.m_Audio_BG_Player.clip.name);
        // A "-" name leaves the current clip playing, so BG_End stays.
        p.Game.m_Sound.Audio_Play_BG_String("-");
        Assert.Equal("BG_End", p.Game.m_Sound.m_Audio_BG_Player.clip.name);
    }
}
