/*
 * Checks the scene helpers through a Play session. Each test builds one, drives it with text
 * commands through Run or moves game time with Host.Advance, then reads the returned screen text
 * or the game's fields. The effect-pool test pins down how long a pool player stays active: the
 * length of its clip, counted from its latest play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// J19: the scene helpers, and the effect pool's free-after-length rule.
public class HelperTests
{
    /// <summary>
    /// Eight Tutorial_Set commands in a row; after them the screen shows the DAY 1 title label,
    /// which the first test needs as its starting point.
    /// </summary>
    static readonly string[] ToTitle = Enumerable.Repeat("Tutorial_Set", 8).ToArray();

    /// <summary>
    /// A pool child counts as a busy player while its GameObject is active, so this returns how
    /// many effects are sounding.
    /// </summary>
    static int Playing(Play p) =>
        Enumerable.Range(0, p.Game.m_Sound.Sound_Pool.childCount).Count(i => p.Game.m_Sound.Sound_Pool.GetChild(i).gameObject.activeSelf);

    [Fact]
    public void Title_click_hides_the_title_after_its_delay_and_starts_nothing()
    {
        using var p = new Play();
        Assert.Contains("m_label: DAY 1", p.Run(ToTitle));
        var state = p.Game.m_Game_State;
        Assert.Contains("m_label: DAY 1", p.Run("Title.Active_GameObject 3"));
        var screen = p.Run("wait 2");
        Assert.DoesNotContain("m_label", screen);
        Assert.DoesNotContain("TextLabel", screen);
        // The click only hid the title, so the game state must be the same as before it.
        Assert.Equal(state, p.Game.m_Game_State);
        p.Run("Title.Active_Script 0.5");
        Assert.False(p.Game.m_UI.Title.enabled);
        // Turned back on first, so the DeActive check below cannot pass on an object that was
        // already hidden.
        p.Game.m_UI.Title.gameObject.SetActive(true);
        p.Run("Title.DeActive");
        Assert.False(p.Game.m_UI.Title.gameObject.activeSelf);
    }

    [Fact]
    public void Effect_pool_frees_each_player_after_its_clip()
    {
        using var p = new Play();
        p.Game.Effect_Sound_Play("SE_Stamp");
        // Index 3 plays SE_Door, as the clip names below show; "-" and -1 play nothing, which
        // leaves two busy players.
        p.Game.Effect_Sound_Play(string.Empty, 3);
        p.Game.Effect_Sound_Play("-");
        p.Game.Effect_Sound_Play(string.Empty, -1);
        Assert.Equal(2, Playing(p));
        Assert.Equal(new[] { "SE_Stamp", "SE_Door" }, Enumerable.Range(0, 2).Select(i => p.Game.m_Sound.Sound_Pool.GetChild(i).GetComponent<Controller_Audio>().m_Audio_Effect_Player.clip.name));
        // After 0.6 s only the longer clip still sounds; 0.5 s more frees the second player as
        // well.
        p.Host.Advance(0.6f);
        Assert.Equal(1, Playing(p));
        p.Host.Advance(0.5f);
        Assert.Equal(0, Playing(p));
        var player = p.Game.m_Sound.Sound_Pool.GetChild(0).GetComponent<Controller_Audio>();
        player.Audio_Play_Effect(1);
        p.Host.Advance(0.3f);
        // Playing again at 0.3 s restarts the timer: 0.4 s later (0.7 s after the first play) the
        // player is still on, and 0.7 s more turns it off.
        player.Audio_Play_Effect_String("SE_Warning");
        p.Host.Advance(0.4f);
        Assert.True(player.gameObject.activeSelf);
        p.Host.Advance(0.7f);
        Assert.False(player.gameObject.activeSelf);
        // With this sound option set, a new effect takes no pool player.
        p.Run("Option_Sound_Set SF");
        p.Game.Effect_Sound_Play("SE_Stamp");
        Assert.Equal(0, Playing(p));
    }

    [Fact]
    public void Camera_shakes_for_its_time_then_rests_where_it_started()
    {
        using var p = new Play(save: Play.Save(1));
        var camera = PlayerLoop.roots.First(g => g.name == "Camera").transform;
        var start = new Vector3(0, 0, -10);
        // Both the position and the shake's resting point are set before Load, so the check after
        // Load shows that loading leaves the camera where it was.
        camera.position = camera.GetComponent<Controller_CameraShake>().OriginalPos = start;
        p.Load();
        Assert.Equal(start, camera.position);
        p.Run("Stage_Set", "wait 1");
        p.Game.Next_Stage_Chapter(true);
        // After 1.4 s the camera is still moving; 0.4 s later it is back at the start.
        p.Host.Advance(1.4f);
        Assert.NotEqual(start, camera.position);
        p.Host.Advance(0.4f);
        Assert.Equal(start, camera.position);
    }

    [Fact]
    public void Typing_finishes_at_once_and_the_buttons_switch()
    {
        using var p = new Play();
        p.Run("Openning_Set", "wait 1");
        p.Game.Next_Openning_Set();
        p.Host.Advance(1.6f);
        Assert.Contains("TypeWrite_Button", p.Host.Screen());
        var screen = p.Run("Openning.TypeWrite_Finish");
        Assert.Contains("Next_Openning_Button", screen);
        Assert.DoesNotContain("TypeWrite_Button", screen);
        p.Run("Closing.Closing_Button_Switch", "GameEnd.Button_Switch", "GameOpen.Gameopen_Button_Switch", "Result_Day.Button_Active");
        Assert.True(p.Game.m_UI.Closing.Next_Closing_Button.activeSelf && !p.Game.m_UI.Closing.TypeWrite_Button.activeSelf);
        Assert.True(p.Game.m_UI.GameEnd.Next_Button.activeSelf && p.Game.m_UI.GameOpen.Next_Tutorial_Button.activeSelf);
        Assert.True(p.Game.m_UI.Result_Day.Info_Next_Button.activeSelf);
    }

    [Fact]
    public void Spine_skeletons_take_skin_animation_order_and_bones()
    {
        using var p = new Play(save: Play.Save(5));
        p.Load();
        p.Run("Stage_Set", "wait 1");
        var character = p.Game.m_UI.Character;
        Assert.Equal(("Zombie_4_S", "Idle"), (character.m_Stalker_Skel.Skeleton.Skin, character.m_Stalker_Skel.AnimationName));
        Assert.Equal(-1, character.m_Skel.GetComponent<MeshRenderer>().sortingOrder);
        p.Run("Character.SetOrder_Enter", "Character.AnimationPlay_S_Laugh", "Character.SetBone root");
        Assert.Equal((1, "Laugh", "root"), (character.m_Stalker_Skel.GetComponent<MeshRenderer>().sortingOrder, character.m_Stalker_Skel.AnimationName, character.m_Bone.name));
        p.Run("Character.SetBone tail");
        // A bone name the skeleton lacks leaves m_Bone null.
        Assert.Null(character.m_Bone);
        p.Run("Info_BookPage_Open -", "Book.SetBone root", "InfoFly.SetBone root");
        Assert.Equal(("Zombie_1", "root", "root"), (p.Game.m_UI.Book.m_Skel_02.Skeleton.Skin, p.Game.m_UI.Book.m_Bone.name, p.Game.m_UI.InfoFly.m_Bone.name));
    }
}
