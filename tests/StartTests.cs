/*
 * Checks the first start: the title screen, its music, the language taken from the culture or the
 * save, and a new save file on disk.
 */
using System.IO;
using Xunit;

// J1: the start.
public class StartTests
{
    [Fact]
    public void Start_shows_the_title_and_writes_a_new_save()
    {
        using var p = new Play();
        Assert.Contains("Version: Ver 1.0", p.Screen);
        // The newline after New_Game_Button ends the list, so no Continue button is offered
        // without a save.
        Assert.Contains("buttons: Infinity_Play_Button New_Game_Button\n", p.Screen);
        Assert.Contains("music: BG_Title volume 1", p.Screen);
        Assert.Equal("En", p.Game.m_Play_Save_Data.Language);
        Assert.Equal(3, p.Get<System.Collections.Generic.List<UnityEngine.GameObject>>("QuestList").Count);
        Assert.Equal(50, p.Game.m_Sound.Sound_Pool.childCount);
        Assert.True(File.Exists(Path.Combine(p.Dir, "PlayerData.dat")));
    }

    [Fact]
    public void Start_takes_the_system_language_and_with_a_save_offers_continue()
    {
        using (var p = new Play(culture: "ru-RU"))
            Assert.Equal("Ru", p.Game.m_Play_Save_Data.Language);
        // With a save, the stored En wins over the ko-KR culture, and Continue is offered.
        using (var p = new Play(culture: "ko-KR", save: Play.Save(2)))
        {
            Assert.Contains("Continue_Game_Button", p.Screen);
            Assert.Equal("En", p.Game.m_Play_Save_Data.Language);
        }
    }
}
