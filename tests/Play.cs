/*
 * Sets up one separate game per test: a new temp folder becomes the persistent data path, an
 * optional save is written there, and a Host is started over it. Run feeds command lines to the
 * host and keeps the last screen, and Save builds the save data the tests start from.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Stat = GameManager_ControlCenter.Player_Stat;
using SaveData = GameManager_ControlCenter.Player_Save_Data;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player at the host: types lines, reads the screen, and fails on any exception in the console.
public sealed class Play : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "checkpoint-" + Guid.NewGuid().ToString("N"));
    public Host Host;
    public string Screen;

    public Play(bool ad = false, SaveData save = null, string culture = "en-US")
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Application.internetReachability = NetworkReachability.NotReachable;
        // A fixed seed makes random choices repeat between runs.
        UnityEngine.Random.InitState(7);
        Directory.CreateDirectory(Dir);
        Application.persistentDataPath = Dir;
        // The save is written before the Host starts so that start-up reads it.
        if (save != null) GeneralClass.Data_Save("PlayerData.dat", save);
        Host = new Host(Dir, ad);
        Screen = Host.Screen();
    }

    public GameManager_ControlCenter Game => Host.Game;
    public Stat Stat => Game.m_Player_Stat;

    public string Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Screen = Host.Run(line);
            // The screen is checked after every line, so a failure points at the first command
            // that logged an exception.
            Assert.DoesNotContain("Exception", Screen);
        }
        return Screen;
    }

    /// <summary>
    /// Reads a game field by name, public or not; an unknown name makes GetField return null and
    /// GetValue then throws.
    /// </summary>
    public T Get<T>(string field) => (T)typeof(GameManager_ControlCenter).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Game);

    // A save whose slot 0 holds the given day; `Load` resumes it at that day's briefing.
    public static SaveData Save(int day, int tutorial = 76, int people = 10, bool clear = false, GameManager_ControlCenter.Favor favor = null, params (string, string)[] keys)
    {
        var slots = new List<Stat>();
        // Only slot 0 gets the given day; slots 1 and 2 get day -1, which shows as an empty slot.
        for (int i = 0; i < 3; i++)
            slots.Add(new Stat(tutorial, i == 0 ? day : -1, people, 0, "En", favor ?? new GameManager_ControlCenter.Favor(0, 0, 0, 0, 0, 0, 0), new List<GameManager_ControlCenter.Key>()));
        foreach (var (name, value) in keys) slots[0].Set_Key(name, value);
        return new SaveData(0, slots, "En", clear, new List<int>(), true, true);
    }

    public string Load() => Run("Game_Data_Open Load", "Game_Data_Load 0");

    public void Dispose()
    {
        Directory.Delete(Dir, true);
    }
}
