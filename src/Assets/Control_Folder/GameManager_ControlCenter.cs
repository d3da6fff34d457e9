/*
 * Runs a timed gate game in which characters arrive one at a time and the player admits or refuses
 * them, from the title tutorial through each day's opening dialogue, play, results, closing talks
 * and endings, plus an endless Infinity mode. Awake loads resources and the save file and builds
 * pooled UI, and Start shows the title. Most steps run as coroutines that play the EnterPart fade,
 * wait a fixed time, then swap panels. m_Game_State gates which handlers and Update branches act.
 * Scenario tables from m_DataLoad are walked by string talk indices, and progress lives in
 * m_Player_Stat, which DataSave persists.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Spine.Unity;

public class GameManager_ControlCenter : MonoBehaviour {
    /// <summary>
    /// When false, test settings take over: Stage_Info_Set uses Test_NeedPeople and Test_Time,
    /// Character_Set may force Test_Character_Idx, and Game_Set seeds Test_Day, Test_Tutorial and
    /// Test_HasPeople and writes a table report. The title Continue button and the save after the
    /// opening's Finish step also run only when this is true.
    /// </summary>
    public bool Release_Version_Game = false;
    /// <summary>
    /// Stress switch applied last in Stage_Info_Set: the goal becomes 0, the clock 1 second and
    /// 10000 people are added, so the day ends almost at once and, with a zero goal, counts as
    /// cleared.
    /// </summary>
    public bool Version_Test_Game = false;
    /// <summary>
    /// Gates rewarded ads: Result_Day shows them in Normal mode once m_Player_Stat.Day is 5 or
    /// more, and Set_Infinity requires one before Infinity mode starts.
    /// </summary>
    public bool Ad_Version = false;
    public GameManager_UI m_UI;
    public GameManager_DataLoad m_DataLoad;
    public GameManager_Sound m_Sound;
    public UILabel[] TextList;
    
    /// <summary>
    /// Normal plays the fixed day tables, and Infinity builds stages from generated goals and
    /// random hint rows. Many methods branch on this value.
    /// </summary>
    public Game_Mode m_Game_Mode = Game_Mode.Normal;
    public Game_State m_Game_State = Game_State.Game_Openning;
    /// <summary>
    /// Day table row for the current Normal stage, set in Stage_Info_Set and read by
    /// Event_Stage_Set and by the closing-line choice in Game_Over_Effect. Infinity mode does not
    /// set it.
    /// </summary>
    private Info_DayData m_DAY;
    /// <summary>
    /// Denominator of the timer bar in Update. It stays fixed while Time_Left_Enemy counts down,
    /// except when a store item adds time to both.
    /// </summary>
    private float Time_Total_Enemy;
    /// <summary>
    /// Seconds left in the stage. Update decrements it, a Z_type 2 admission takes 5 off it, and
    /// Update ends the day once it drops below zero in Play state.
    /// </summary>
    private float Time_Left_Enemy;
    /// <summary>
    /// Admission goal for the current stage. It is compared with m_Day_Stat.Need_People, which
    /// counts good outcomes so far, and the store's Reduce_Goal item can lower it.
    /// </summary>
    private int Need_People = 0;

    public int Test_Day = 0;
    public float Test_Time = 0f;
    public int Test_NeedPeople = 0;
    public int Test_HasPeople = 0;
    public int Test_Tutorial = 0;

    public string Version = string.Empty;

    /// <summary>
    /// Three question buttons that DataLoad builds from UIList[0]. Code throughout indexes 0–2
    /// directly.
    /// </summary>
    internal List<GameObject> QuestList = new List<GameObject>();

    /// <summary>
    /// The whole persisted file: Player_Stat slots (Day -1 marks an empty slot), language, sound
    /// flags, the completed flag and the list of collected endings. Game_Set replaces this initial
    /// value on every path.
    /// </summary>
    public Player_Save_Data m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat>() { }, "Kr",false,new List<int>(),true,true);
    /// <summary>
    /// Live progress of the current run. Constructor order is tutorial, day, people, reputation, so
    /// this default starts on day 1 with 10 people. Game_Set replaces it.
    /// </summary>
    public Player_Stat m_Player_Stat = new Player_Stat(0, 1, 10, 0, "Kr", new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { });
    /// <summary>
    /// Tallies for the current stage only. Stage_Info_Set recreates it before each day.
    /// </summary>
    public Day_Stat m_Day_Stat = new Day_Stat(0, 0, 0, 0, 0, 0);
    private int Reputation_Max = 10;
    public int Test_Character_Idx = -1;
    internal int Stage_PlayIdx = 0; // Day and StageLineIdx
    /// <summary>
    /// People count captured in Stage_Init when a stage starts, so Reset_Continue can retry a
    /// failed day with the same head count.
    /// </summary>
    internal int Temp_Left_People = 0;

    /// <summary>
    /// Talk_idx of the next opening row to show. "Start" begins a day's script, and each shown row
    /// moves it to that row's Next_talk_idx.
    /// </summary>
    internal string Openning_PlayIdx = "Start";
    private Scenario_OpenData temp_open_Data;
    /// <summary>
    /// Re-entrancy guard so that rapid clicks on the advance button cannot run two opening steps at
    /// once.
    /// </summary>
    private bool Next_Openning_Set_Active = false;
    /// <summary>
    /// True while a Decision row waits for the player's choice. Open_Decision_Set opens the choice
    /// panel only when this is set.
    /// </summary>
    private bool Open_Decision_Switch = false;

    /// <summary>
    /// Set for days whose row has Supervisor == 1. While set, every penalised judgement raises
    /// check_Supervisor_Count, and Game_Over_C grants the per-judgement bonus.
    /// </summary>
    private bool check_Supervisor = false;
    private int check_Supervisor_Count = 0;

    /// <summary>
    /// Time the current Z_type 2 or 5 character has stood in Play state. Update triggers automatic
    /// judgement when it reaches limit_zombie_Enter_Time, which is 2 seconds.
    /// </summary>
    private float check_zombie_Enter_Time = 0f;
    private float limit_zombie_Enter_Time = 2f;
    /// <summary>
    /// Time since the Z_type 3 overlays appeared. Update hides EventList[2] and [3] once it reaches
    /// 10 seconds and then restarts the count.
    /// </summary>
    private float check_zombie_Draw_Time = 0f;
    private float limit_zombie_Draw_Time = 10f;
    /// <summary>
    /// Tracks the iron door toggle. The Z_type 3 judgement reads it, and Stage_Init resets it to
    /// closed.
    /// </summary>
    private bool Check_Iron_Door_Open = false;

    /// <summary>
    /// Pool of character row indices not yet used in this refill. Character_Set draws and removes
    /// from it and refills it when it is empty.
    /// </summary>
    private List<int> Character_IdxList = new List<int>();
    private int Character_Idx = 0;
    /// <summary>
    /// Positions in the current character's Quest array that have not been asked yet. Quest_Set
    /// deals from it and Quest_Answer removes from it.
    /// </summary>
    private List<int> Quest_AnswerList = new List<int>();

    /// <summary>
    /// Result of the last finished day. It decides the stamp, the ad cadence and whether the ending
    /// path or the failure screen follows.
    /// </summary>
    private bool Game_Clear = false;
    /// <summary>
    /// Counts cleared days between ads in the ad build. Result_Day and Connect_Internet both
    /// advance it.
    /// </summary>
    int Ad_Count = 0;

    private bool End_Reset = false;
    /// <summary>
    /// Either "Peaple" or "Time". The failure screens pick their background from it.
    /// </summary>
    private string Game_Over_Reason = string.Empty;
    /// <summary>
    /// Talk_idx of the next ending row. Check_Ending_Condition resets it to "Start", and each
    /// Ending_C step advances it.
    /// </summary>
    private string End_PlayIdx = "Start";
    /// <summary>
    /// Number of characters still offered for a closing talk. Result_Day_C sets it and
    /// Result_Day_Talk decrements it. Next Day appears once it is 0 or less.
    /// </summary>
    private int talkPeople_Count = 0;
    private string talkPeople = string.Empty;
    internal string Closing_PlayIdx = "Start";
    private bool Close_Decision_Switch = false;
    private Scenario_CloseData temp_close_Data;

    /// <summary>
    /// "Book" or "Fly". It records which book view was opened last, so Page_Arrow routes the arrow
    /// buttons to it.
    /// </summary>
    private string check_Page = "Book";
    /// <summary>
    /// Left-page entry of the zombie book spread, moved in steps of 2. BookPage_Fly_Idx is the
    /// first of eight hint slots, moved in steps of 8. Stage_Init resets both.
    /// </summary>
    private int BookPage_Idx = 0;
    private int BookPage_Fly_Idx = 0;

    /// <summary>
    /// Twelve hint icons on the Infinity confirm screen, built in DataLoad. Infinity_Stage_Wait
    /// caps its hint list at 12 to fit them.
    /// </summary>
    private List<UISprite> Infinity_Info = new List<UISprite>();
    /// <summary>
    /// State saved when the options page opens and restored when it closes.
    /// </summary>
    private Game_State temp_State;
    /// <summary>
    /// Blocks a second Reset_All_C while one is running.
    /// </summary>
    private bool check_Reset = false;
    /// <summary>
    /// One news item per hint row, in hint-row order, so an item's position equals the Paper_idx
    /// that refers to it.
    /// </summary>
    private List<Controller_News> Info_NewsList = new List<Controller_News>();
    private List<Controller_EndingScene> Ending_SceneList = new List<Controller_EndingScene>();
    private List<Controller_Audio> Sound_EffectList = new List<Controller_Audio>();

    /// <summary>
    /// First collection index shown on the ending gallery page, a multiple of 6.
    /// </summary>
    private int pivot_Ending_Scene_Open = 0;
    private string Game_Data_Open_Type = "Load";

    /// <summary>
    /// Infinity run totals. Score is what the failure screen shows, and honor is the store currency
    /// that good judgements earn. The Saved_ fields are the snapshot that Next_Set_Infinity_AD
    /// restores.
    /// </summary>
    private int Infinity_Score = 0;
    private int Infinity_Honor = 0;
    /// <summary>
    /// Zero-based Infinity stage number. It drives the goal, the clock, the penalty size and how
    /// many hints rotate.
    /// </summary>
    private int Infinity_Stage_PlayIdx = 0;
    private int Init_Need_People = 3;
    private int Infinity_Decrease_People = 0;
    private int Saved_Infinity_People = 0;
    private int Saved_Infinity_Honor = 0;
    private int Saved_Infinity_Score = 0;
    /// <summary>
    /// Store effects for the current Infinity stage. Shield charges absorb one penalty each, and
    /// the percent adds people at the results sheet. Infinity_Stage_Wait resets both.
    /// </summary>
    private int Add_Shield = 0;
    private float Add_People_Percent = 0f;
    private List<Controller_Infinity_Item> Infinity_Store_ItemList = new List<Controller_Infinity_Item>();
    private List<GameObject> Infinity_Ingame_ItemList = new List<GameObject>();
    /// <summary>
    /// Hint rows active in the current Infinity stage. Some carry over between stages, and the list
    /// supplies the Infinity hint book.
    /// </summary>
    private List<int> Hint_IdxList = new List<int>();
    /// <summary>
    /// Character rows contributed by the hints newly added this Infinity stage. Character_Set
    /// refills its pool from this list in Infinity mode.
    /// </summary>
    private List<int> Infinity_Character_IdxList = new List<int>();

    /// <summary>
    /// Returns every panel to the title state: in-game, result, opening, closing, confirm and end
    /// panels are hidden, and the title, logo and ending-book button are shown. In release builds
    /// Continue appears only when one of save slots 0, 1 and 2 has a Day other than -1, so the save
    /// list needs at least three entries. Start and Reset_All_C call it.
    /// </summary>
    private void PageInit()
    {
        m_UI.EnterPart.gameObject.SetActive(true);

        m_UI.Ingame_Tutorial.Option_Page.SetActive(false);
        m_UI.Ingame.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(false);
        m_UI.Openning.gameObject.SetActive(false);
        m_UI.Closing.gameObject.SetActive(false);
        m_UI.Confirm.gameObject.SetActive(false);
        m_UI.GameEnd.gameObject.SetActive(false);

        m_UI.GameOpen.GameTitle.SetActive(true);
        m_UI.GameOpen.GameText.SetActive(false);
        m_UI.GameOpen.gameObject.SetActive(true);

        m_UI.GameOpen.Game_Logo.GetComponent<UISprite>().alpha = 1f;
        m_UI.GameOpen.Ending_Book.SetActive(true);

        if (Release_Version_Game)
        {
            if (m_Play_Save_Data.Play_DataList[0].Day == -1 && m_Play_Save_Data.Play_DataList[1].Day == -1 && m_Play_Save_Data.Play_DataList[2].Day == -1)
            {
                m_UI.GameOpen.Continue_Game_Button.SetActive(false);
                m_UI.GameOpen.New_Game_Button.SetActive(true);
            }
            else
            {
                m_UI.GameOpen.Continue_Game_Button.SetActive(true);
                m_UI.GameOpen.New_Game_Button.SetActive(true);
            }
        }

        m_Sound.Audio_Play_BG(0);
    }

    /// <summary>
    /// All loading happens here, before Start, so PageInit can rely on m_Play_Save_Data, the pooled
    /// question buttons and the news items already existing. The screen is also kept from sleeping
    /// during play.
    /// </summary>
    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DataLoad();
    }

    private void Start()
    {
        PageInit();
    }

    /// <summary>
    /// Per-frame work runs only in Play, Result_Judge and Quest_Answer. The clock therefore keeps
    /// falling while a judgement animation or an answer is on screen, while the auto-entry, overlay
    /// timer and time-out checks run only in Play.
    /// </summary>
    void Update()
    {
        if(m_Game_State == Game_State.Play || m_Game_State == Game_State.Result_Judge || m_Game_State == Game_State.Quest_Answer)
        {
            if (Time_Left_Enemy > 0)
            {
                Time_Left_Enemy -= Time.deltaTime;
                // Bar fraction is left/total scaled by a battery factor in Normal mode: 1 - (3 -
                // Battery) * 0.1. With Battery 1, 60 s left and a total of 75, that is 60 * 0.8 *
                // 100 / 75 * 0.01 = 0.64. Infinity mode uses a factor of 1.
                m_UI.Timer.value = Time_Left_Enemy * (m_Game_Mode == Game_Mode.Infinity ? 1f : 1f - (3-m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Battery) * 0.1f) * 100f / Time_Total_Enemy * 0.01f;
            }

            if (m_Game_State == Game_State.Play)
            {
                Info_CharacterData m_Data = m_DataLoad.info_Character.dataArray[Character_Idx];

                // Z_type 2 and 5 characters are judged automatically after 2 seconds, as admitted
                // for type 2 and refused for type 5. Next_Stage_Chapter leaves Play state at once,
                // so this fires only once per character even though the time check stays true.
                if (m_Data.Z_type == 2 || m_Data.Z_type == 5)
                {
                    check_zombie_Enter_Time += Time.deltaTime;
                    if (check_zombie_Enter_Time >= limit_zombie_Enter_Time)
                    {
                        if (m_Data.Z_type == 2)
                            Next_Stage_Chapter(true);
                        else if (m_Data.Z_type == 5)
                            Next_Stage_Chapter(false);
                    }
                }

                // Ten seconds after the Z_type 3 overlays appear they are hidden, and the count
                // restarts from 0.
                if (check_zombie_Draw_Time >= limit_zombie_Draw_Time)
                {
                    check_zombie_Draw_Time = 0f;
                    m_UI.Result.EventList[2].SetActive(false);
                    m_UI.Result.EventList[3].SetActive(false);
                }
                else
                {
                    check_zombie_Draw_Time += Time.deltaTime;
                }

                // A negative clock ends the day with clear=true. Game_Over_Effect still turns it
                // into a failure when the goal was not met, so time running out is the normal way
                // a day ends.
                if (Time_Left_Enemy < 0)
                    StartCoroutine(Game_Over_Effect(true));
            }
        }
    }

    /// <summary>
    /// Shows the "DAY n" card for a zero-based stage index, so index 0 reads "DAY 1", and replays
    /// its tweens. It also stores the index as Stage_PlayIdx, which every table lookup for the day
    /// uses.
    /// </summary>
    public void Title_Set(int stageNumber)
    {
        m_UI.Closing.gameObject.SetActive(false);
        Stage_PlayIdx = stageNumber;
        m_UI.Title.m_label.text = "DAY " + (Stage_PlayIdx + 1);
        m_UI.Title.m_label.GetComponent<TweenAlpha>().ResetToBeginning();
        m_UI.Title.m_label.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Title.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the ending gallery buttons and enters Tutorial state before the coroutine runs,
    /// because Tutorial_Set_C shows a row only while the state is Tutorial.
    /// </summary>
    public void Tutorial_Set()
    {
        m_UI.GameOpen.Ending_Collect.SetActive(false);
        m_UI.GameOpen.Ending_Book.SetActive(false);
        m_Game_State = Game_State.Tutorial;
        StartCoroutine(Tutorial_Set_C());
    }
    /// <summary>
    /// Each call renders one tutorial row indexed by m_Player_Stat.Tutorial, then increments that
    /// counter, so repeated calls step through the script. After row 6 is shown, the counter jumps
    /// from 7 to 58, and the next call takes the else branch, which enters Menu state and shows the
    /// title for m_Player_Stat.Day. Rows 58 and above belong to the in-game tutorial run by
    /// Tutorial_Box_Setting.
    /// </summary>
    private IEnumerator Tutorial_Set_C()
    {
        if (m_Player_Stat.Tutorial < 58 && m_Game_State == Game_State.Tutorial)
        {
            m_UI.GameOpen.Next_Tutorial_Button.SetActive(false);
            m_UI.GameOpen.TypeWrite_Button.SetActive(true);
            m_UI.GameOpen.New_Game_Button.SetActive(false);
            m_UI.GameOpen.Continue_Game_Button.SetActive(false);

            Info_TutorialData m_Data = m_DataLoad.tutorial.dataArray[m_Player_Stat.Tutorial];

            if (m_Player_Stat.Tutorial < 7)
            {
                // Only the first row replays the logo fade and waits one second before any text
                // appears.
                if (m_Player_Stat.Tutorial == 0)
                {
                    m_UI.GameOpen.Game_Logo.GetComponent<TweenAlpha>().ResetToBeginning();
                    yield return new WaitForSeconds(1f);
                }
                // "-" hides the background. Otherwise the atlas, sprite and fade and slide tweens
                // are reset only when the sprite name changes, so consecutive rows that share a
                // background do not replay the transition.
                if (m_Data.Bg_sprite == "-")
                {
                    m_UI.GameOpen.Background_Sprite.gameObject.SetActive(false);
                    m_UI.GameOpen.Background_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.GameOpen.Background_Sprite.GetComponent<TweenPosition>().ResetToBeginning();
                }
                else
                {
                    if (m_UI.GameOpen.Background_Sprite.spriteName != m_Data.Bg_sprite)
                    {
                        m_UI.GameOpen.Background_Sprite.atlas = FindAtlas(m_Data.Bg_atlas);
                        m_UI.GameOpen.Background_Sprite.spriteName = m_Data.Bg_sprite;
                        m_UI.GameOpen.Background_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.GameOpen.Background_Sprite.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.GameOpen.Background_Sprite.gameObject.SetActive(true);
                    }
                }
                m_UI.GameOpen.TextLabel.text = Translate_Text(m_Data.Ko);
                m_UI.GameOpen.Character_Name.text = Translate_Text(m_Data.Character_name);
                // In the title layout the name label sits at a fixed spot. The later branch leaves
                // it wherever it was.
                m_UI.GameOpen.Character_Name.transform.localPosition = new Vector3(-356f, -152f, 0f);
            }
            else
            {
                // Row 7 hides the text, plays the full-screen fade and waits one second before the
                // text box returns.
                if (m_Player_Stat.Tutorial == 7)
                {
                    m_UI.GameOpen.GameText.SetActive(false);
                    m_UI.EnterPart.ResetToBeginning();
                    yield return new WaitForSeconds(1f);
                    m_UI.GameOpen.GameText.gameObject.SetActive(true);
                }

                if (m_Data.Bg_sprite == "-")
                {
                    m_UI.GameOpen.Background_Sprite.gameObject.SetActive(false);
                    m_UI.GameOpen.Background_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.GameOpen.Background_Sprite.GetComponent<TweenPosition>().ResetToBeginning();
                }
                else
                {
                    if (m_UI.GameOpen.Background_Sprite.spriteName != m_Data.Bg_sprite)
                    {
                        m_UI.GameOpen.Background_Sprite.atlas = FindAtlas(m_Data.Bg_atlas);
                        m_UI.GameOpen.Background_Sprite.spriteName = m_Data.Bg_sprite;
                        m_UI.GameOpen.Background_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.GameOpen.Background_Sprite.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.GameOpen.Background_Sprite.gameObject.SetActive(true);
                    }
                }

                // All three portraits are first greyed with their child highlight hidden, then the
                // one named in Char_sprite is lit. Index 0 is Brian, 1 is Belle and 2 is Alan, the
                // same mapping the closing scene uses.
                for (int i = 0; i < m_UI.GameOpen.SpriteList.Length; i++)
                {
                    m_UI.GameOpen.SpriteList[i].color = Color.gray;
                    m_UI.GameOpen.SpriteList[i].transform.GetChild(0).gameObject.SetActive(false);
                }
                switch (m_Data.Char_sprite)
                {
                    case "Belle":
                        m_UI.GameOpen.SpriteList[1].color = Color.white;
                        m_UI.GameOpen.SpriteList[1].transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case "Brian":
                        m_UI.GameOpen.SpriteList[0].color = Color.white;
                        m_UI.GameOpen.SpriteList[0].transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case "Alan":
                        m_UI.GameOpen.SpriteList[2].color = Color.white;
                        m_UI.GameOpen.SpriteList[2].transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    case "-":
                        break;
                }
                // Visibility is rebuilt separately from Left_people, so a portrait lit by
                // Char_sprite stays hidden unless Left_people also lists that character.
                for (int i = 0; i < m_UI.GameOpen.SpriteList.Length; i++)
                {
                    m_UI.GameOpen.SpriteList[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < m_Data.Left_people.Length; i++)
                {
                    switch (m_Data.Left_people[i])
                    {
                        case "Belle":
                            m_UI.GameOpen.SpriteList[1].gameObject.SetActive(true);
                            break;
                        case "Brian":
                            m_UI.GameOpen.SpriteList[0].gameObject.SetActive(true);
                            break;
                        case "Alan":
                            m_UI.GameOpen.SpriteList[2].gameObject.SetActive(true);
                            break;
                        case "-":
                            break;
                    }
                }

                m_UI.GameOpen.TextLabel.text = Translate_Text(m_Data.Ko);
                m_UI.GameOpen.Character_Name.text = Translate_Text(m_Data.Character_name);


                m_UI.GameOpen.GameTitle.SetActive(false);
                m_UI.GameOpen.GameTutorial.SetActive(true);
            }
            m_UI.GameOpen.GameText.SetActive(true);

            m_UI.GameOpen.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
            // The increment comes after rendering. With Tutorial at 6 this gives 7, which is
            // replaced by 58 at once.
            m_Player_Stat.Tutorial++;
            Effect_Sound_Play(m_Data.Sf_play);
            if (m_Player_Stat.Tutorial == 7)
            {
                m_Player_Stat.Tutorial = 58;
            }
        }
        else
        {
            // Exit path: leaves Tutorial state and shows the day title for the saved day.
            m_Game_State = Game_State.Menu;
            m_UI.GameOpen.Next_Tutorial_Button.SetActive(false);
            m_UI.GameOpen.gameObject.SetActive(false);
            Title_Set(m_Player_Stat.Day);
        }
    }

    public void Openning_Set()
    {
        StartCoroutine(Openning_Set_C());
    }

    /// <summary>
    /// Fades, runs Stage_Init to set this day's goal, clock and weather, shows the in-game layer
    /// behind the opening panel, hides both portraits at alpha 0 and resets the script pointer to
    /// "Start" before the first line. Stage_Init must run here because the confirm screen and play
    /// that follow the opening rely on its values.
    /// </summary>
    private IEnumerator Openning_Set_C()
    {
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);
        m_UI.Title.gameObject.SetActive(false);
        Stage_Init();
        m_UI.Ingame.SetActive(true);
        Openning_PlayIdx = "Start";

        m_UI.Openning.LeftSide.alpha = 0f;
        m_UI.Openning.LeftSide.gameObject.SetActive(false);

        m_UI.Openning.RightSide.alpha = 0f;
        m_UI.Openning.RightSide.gameObject.SetActive(false);
        m_UI.Openning.TextLabel.gameObject.SetActive(false);
        m_UI.Openning.gameObject.SetActive(true);

        Next_Openning_Set();
    }

    /// <summary>
    /// Starts the next opening step only when none is running, so extra clicks during a fade are
    /// dropped.
    /// </summary>
    public void Next_Openning_Set()
    {
        if (!Next_Openning_Set_Active)
        {
            StartCoroutine(Next_Openning_Set_C());
        }
    }

    /// <summary>
    /// Finds the opening row for this day whose Talk_idx equals Openning_PlayIdx and whose entry
    /// condition holds: "-" means none, otherwise the named key must equal Condition_enter_value.
    /// The first match in table order wins, so rows sharing a Talk_idx act as alternatives chosen
    /// by their conditions. The row then sets portrait side, text, sound, optional decision buttons
    /// and a Close action that fades a side, hides an event panel or finishes the opening.
    /// </summary>
    private IEnumerator Next_Openning_Set_C()
    {
        Next_Openning_Set_Active = true;
        Scenario_OpenData data = null;

        Open_Decision_Switch = false;
        m_UI.Openning.Next_Openning_Button.SetActive(false);

        // data is cleared at the end of every non-matching iteration, so after the loop it is
        // non-null only when a break happened.
        for (int i = 0; i < m_DataLoad.scenario_Open.dataArray.Length; i++)
        {
            data = m_DataLoad.scenario_Open.dataArray[i];

            if (data.Day == Stage_PlayIdx + 1)
            {
                if (data.Talk_idx == Openning_PlayIdx)
                {
                    if (data.Condition_enter == "-")
                        break;
                    else
                    {
                        if (m_Player_Stat.Find_Key(data.Condition_enter) == data.Condition_enter_value)
                        {
                            break;
                        }
                    }
                }
            }

            data = null;
        }

        // No row matches, so nothing is shown.
        if (data == null)
        {
            yield break;
        }

        switch (data.Position)
        {
            case "Left":
                m_UI.Openning.LeftSide.atlas = FindAtlas(data.Character_atlas);
                // A "-" sprite puts the placeholder sprite "Dot" on that side. It keeps a slot
                // without a visible character, and the grey-out checks below skip it.
                if (data.Character_spritename == "-")
                {
                    m_UI.Openning.LeftSide.spriteName = "Dot";
                    m_UI.Openning.LeftSide.color = GeneralClass.HexToColor("FFFFFF01");
                    m_UI.Openning.LeftSide.MakePixelPerfect();
                }
                else
                {
                    m_UI.Openning.LeftSide.spriteName = data.Character_spritename;
                    m_UI.Openning.LeftSide.color = GeneralClass.HexToColor("FFFFFFFF");
                    m_UI.Openning.LeftSide.MakePixelPerfect();
                }
                m_UI.Openning.CharacterName.text = Translate_Text(data.Character_name);
                m_UI.Openning.CharacterName.transform.localPosition = new Vector3(-356, 101, 0);
                // A portrait fades in only when its side is hidden and a real sprite is given: the
                // text hides, 0.5 s pass, the alpha tween runs 0 to 1, then 1 s passes before the
                // line types. A speaker already on screen just swaps sprite.
                if (!m_UI.Openning.LeftSide.gameObject.activeSelf && data.Character_spritename != "-")
                {
                    m_UI.Openning.TextLabel.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.5f);
                    m_UI.Openning.LeftSide.GetComponent<TweenAlpha>().from = 0f;
                    m_UI.Openning.LeftSide.GetComponent<TweenAlpha>().to = 1f;
                    m_UI.Openning.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Openning.LeftSide.gameObject.SetActive(true);
                    yield return new WaitForSeconds(1f);
                }

                m_UI.Openning.TextLabel.gameObject.SetActive(true);
                m_UI.Openning.TextLabel.text = Translate_Text(data.Ko);
                m_UI.Openning.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                // The opposite side is greyed so the current speaker stands out. Placeholder "Dot"
                // sides keep their colour.
                if (m_UI.Openning.RightSide.gameObject.activeSelf && m_UI.Openning.RightSide.spriteName != "Dot")
                {
                    m_UI.Openning.RightSide.color = Color.gray;
                }
                break;
            case "Right":
                m_UI.Openning.RightSide.atlas = FindAtlas(data.Character_atlas);
                if (data.Character_spritename == "-")
                {
                    m_UI.Openning.RightSide.spriteName = "Dot";
                    m_UI.Openning.RightSide.color = GeneralClass.HexToColor("FFFFFF01");
                    m_UI.Openning.RightSide.MakePixelPerfect();
                }
                else
                {
                    m_UI.Openning.RightSide.spriteName = data.Character_spritename;
                    m_UI.Openning.RightSide.color = GeneralClass.HexToColor("FFFFFFFF");
                    m_UI.Openning.RightSide.MakePixelPerfect();
                }
                m_UI.Openning.CharacterName.text = Translate_Text(data.Character_name);
                m_UI.Openning.CharacterName.transform.localPosition = new Vector3(286, 101, 0);
                if (!m_UI.Openning.RightSide.gameObject.activeSelf && data.Character_spritename != "-")
                {
                    m_UI.Openning.TextLabel.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.5f);
                    m_UI.Openning.RightSide.GetComponent<TweenAlpha>().from = 0f;
                    m_UI.Openning.RightSide.GetComponent<TweenAlpha>().to = 1f;
                    m_UI.Openning.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Openning.RightSide.gameObject.SetActive(true);
                    yield return new WaitForSeconds(1f);
                }
                m_UI.Openning.TextLabel.gameObject.SetActive(true);
                m_UI.Openning.TextLabel.text = Translate_Text(data.Ko);
                m_UI.Openning.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                if (m_UI.Openning.LeftSide.gameObject.activeSelf && m_UI.Openning.LeftSide.spriteName != "Dot")
                {
                    m_UI.Openning.LeftSide.color = Color.gray;
                }
                break;
            // Full-screen event card: Character_ fields supply the card background and Event_
            // fields the image, with the line printed on the card instead of the text box.
            case "Event_00":
                m_UI.Openning.EventList[0].GetComponent<TweenPosition>().ResetToBeginning();
                m_UI.Openning.Event_00_Background.atlas = FindAtlas(data.Character_atlas);
                m_UI.Openning.Event_00_Background.spriteName = data.Character_spritename;
                m_UI.Openning.Event_00_Image.atlas = FindAtlas(data.Event_atlas);
                m_UI.Openning.Event_00_Image.spriteName = data.Event_image;
                m_UI.Openning.Event_00_Label.text = Translate_Text(data.Ko);
                m_UI.Openning.EventList[0].SetActive(true);
                break;
            // Image-only event card, resized to the sprite's native size.
            case "Event_01":
                m_UI.Openning.EventList[1].GetComponent<TweenPosition>().ResetToBeginning();
                m_UI.Openning.Event_01_Image.atlas = FindAtlas(data.Character_atlas);
                m_UI.Openning.Event_01_Image.spriteName = data.Character_spritename;
                m_UI.Openning.Event_01_Image.MakePixelPerfect();
                m_UI.Openning.EventList[1].SetActive(true);
                break;
        }

        Effect_Sound_Play(data.Sf_play);

        // The pointer advances before the Close action, so the next call already looks up the
        // following row.
        Openning_PlayIdx = data.Next_talk_idx;

        // A decision row is stored in temp_open_Data for Open_Day_Choice, and one button is shown
        // per Answer entry, so Answer must not be longer than the button list. Skip is hidden so
        // the choice cannot be bypassed.
        if (data.Decision == 1)
        {
            Open_Decision_Switch = true;
            temp_open_Data = data;
            for (int i = 0; i < m_UI.Openning.Decision_ButtonList.Length; i++)
            {
                m_UI.Openning.Decision_ButtonList[i].SetActive(false);
            }
            for (int i = 0; i < data.Answer.Length; i++)
            {
                m_UI.Openning.Decision_ButtonList[i].SetActive(true);
                m_UI.Openning.Decision_UILabelList[i].text = Translate_Text(data.Answer[i]);
            }

            m_UI.Openning.Skip_Button.SetActive(false);
        }
        else
        {
            for (int i = 0; i < m_UI.Openning.Decision_ButtonList.Length; i++)
            {
                m_UI.Openning.Decision_ButtonList[i].SetActive(false);
            }
            // Skip is offered only after the game has been completed once.
            if (m_Play_Save_Data.Game_Clear)
                m_UI.Openning.Skip_Button.SetActive(true);
        }

        switch (data.Close)
        {
            // Fading a side out waits 1 s before the advance button returns and the side is
            // hidden, so the player cannot advance mid-fade.
            case "Right":
                m_UI.Openning.TextLabel.gameObject.SetActive(false);
                m_UI.Openning.RightSide.GetComponent<TweenAlpha>().from = 1f;
                m_UI.Openning.RightSide.GetComponent<TweenAlpha>().to = 0f;
                m_UI.Openning.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                yield return new WaitForSeconds(1f);
                m_UI.Openning.TypeWrite_Button.SetActive(true);
                m_UI.Openning.RightSide.gameObject.SetActive(false);
                break;

            case "Left":
                m_UI.Openning.TextLabel.gameObject.SetActive(false);
                m_UI.Openning.LeftSide.GetComponent<TweenAlpha>().from = 1f;
                m_UI.Openning.LeftSide.GetComponent<TweenAlpha>().to = 0f;
                m_UI.Openning.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                yield return new WaitForSeconds(1f);
                m_UI.Openning.TypeWrite_Button.SetActive(true);
                m_UI.Openning.LeftSide.gameObject.SetActive(false);
                break;

            case "Event_00":
                m_UI.Openning.EventList[0].SetActive(false);
                m_UI.Openning.TypeWrite_Button.SetActive(true);
                break;

            case "Event_01":
                m_UI.Openning.EventList[1].SetActive(false);
                m_UI.Openning.TypeWrite_Button.SetActive(true);
                break;

            // Ends the opening. In release builds slot 0 is set to the live m_Player_Stat object
            // itself, a reference, so later changes to it also reach that slot, and the file is
            // saved. Stage_Wait then brings up the confirm screen.
            case "Finish":
                m_UI.Openning.gameObject.SetActive(false);
                m_UI.Openning.RightSide.gameObject.SetActive(false);
                m_UI.Openning.LeftSide.gameObject.SetActive(false);
                m_UI.Openning.TypeWrite_Button.SetActive(false);
                if (Release_Version_Game)
                {
                    m_Play_Save_Data.Play_DataList[0] = m_Player_Stat;

                    StartCoroutine(DataSave());
                }

                StartCoroutine(Stage_Wait());
                break;

            default:
                m_UI.Openning.TypeWrite_Button.SetActive(true);
                break;
        }
        // The guard is released here. The advance button enabled above triggers the next row.
        Next_Openning_Set_Active = false;
        yield return null;
    }

    /// <summary>
    /// Shares the guard with Next_Openning_Set so that a skip cannot start while a step is still
    /// running.
    /// </summary>
    public void Next_Openning_Set_Skip()
    {
        if (!Next_Openning_Set_Active)
        {
            StartCoroutine(Next_Openning_Set_Skip_C());
        }
    }
    /// <summary>
    /// Fast-forwards the opening in one pass over the table, moving Openning_PlayIdx along
    /// Next_talk_idx for each matching row until it reaches a decision row or the Finish row, which
    /// is then shown normally. Because the walk is a single forward pass, each row must come later
    /// in the table than the row pointing to it for the skip to reach the stop row.
    /// </summary>
    private IEnumerator Next_Openning_Set_Skip_C()
    {
        Scenario_OpenData data = null;

        m_UI.Openning.Next_Openning_Button.SetActive(false);

        for (int i = 0; i < m_DataLoad.scenario_Open.dataArray.Length; i++)
        {
            data = m_DataLoad.scenario_Open.dataArray[i];

            if (data.Day == Stage_PlayIdx + 1)
            {
                if (data.Talk_idx == Openning_PlayIdx)
                {
                    if (data.Condition_enter == "-")
                    {
                        // Stop rows are shown rather than skipped, so no choice is made for the
                        // player and the Finish logic (save, Stage_Wait) still runs.
                        if (data.Decision == 1 || data.Close == "Finish")
                        {
                            m_UI.Openning.EventList[0].SetActive(false);
                            m_UI.Openning.EventList[1].SetActive(false);
                            m_UI.Openning.Skip_Button.SetActive(false);

                            Next_Openning_Set();
                            break;
                        }
                        else
                            Openning_PlayIdx = data.Next_talk_idx;
                    }
                    else
                    {
                        if (m_Player_Stat.Find_Key(data.Condition_enter) == data.Condition_enter_value)
                        {
                            if (data.Decision == 1 || data.Close == "Finish")
                            {
                                m_UI.Openning.EventList[0].SetActive(false);
                                m_UI.Openning.EventList[1].SetActive(false);
                                m_UI.Openning.Skip_Button.SetActive(false);

                                Next_Openning_Set();
                                break;
                            }
                            else
                                Openning_PlayIdx = data.Next_talk_idx;
                        }
                    }
                }
            }

            data = null;
        }
        yield return null;
    }

    /// <summary>
    /// Opens the choice panel only while a decision row is pending, so a stray click after the
    /// choice does nothing.
    /// </summary>
    public void Open_Decision_Set()
    {
        if (Open_Decision_Switch)
            m_UI.Openning.Decision.SetActive(true);
    }

    /// <summary>
    /// Applies choice i of the pending opening decision. Every output key the row names is deleted
    /// first, and Delete_Key matches by name only. Only key i is then written, so the branches stay
    /// mutually exclusive. Favor[i] and Favor_value[i] are parallel slash lists: "Belle/Neo" with
    /// "2/-1" adds 2 to Belle and subtracts 1 from Neo. int.Parse throws on a non-numeric value,
    /// and names outside the switch are ignored.
    /// </summary>
    public void Open_Day_Choice(int i)
    {
        for (int j = 0; j < temp_open_Data.Decision_con_out.Length; j++)
        {
            m_Player_Stat.Delete_Key(new Key(temp_open_Data.Decision_con_out[j], temp_open_Data.Decision_con_out_value[j]));
        }
        m_Player_Stat.Set_Key(temp_open_Data.Decision_con_out[i], temp_open_Data.Decision_con_out_value[i]);

        // A "-" first Favor entry marks a decision with no favor changes.
        if (temp_open_Data.Favor[0] != "-")
        {
            string[] keyList = temp_open_Data.Favor[i].Split('/');
            string[] keyList_Value = temp_open_Data.Favor_value[i].Split('/');
            for (int j = 0; j < keyList.Length; j++)
            {
                switch(keyList[j])
                {
                    case "Belle":
                        m_Player_Stat.Favorlist.Belle += int.Parse(keyList_Value[j]);
                        break;
                    case "Supervisor":
                        m_Player_Stat.Favorlist.Supervisor += int.Parse(keyList_Value[j]);
                        break;
                    case "Strength":
                        m_Player_Stat.Favorlist.Strength += int.Parse(keyList_Value[j]);
                        break;
                    case "Strength_Official":
                        m_Player_Stat.Favorlist.Strength_Official += int.Parse(keyList_Value[j]);
                        break;
                    case "Older_Beggar":
                        m_Player_Stat.Favorlist.Older_Beggar += int.Parse(keyList_Value[j]);
                        break;
                    case "Neo":
                        m_Player_Stat.Favorlist.Neo += int.Parse(keyList_Value[j]);
                        break;
                    case "Lora_Mom":
                        m_Player_Stat.Favorlist.Lora_Mom += int.Parse(keyList_Value[j]);
                        break;
                }
            }
        }

        // The panel is closed and the switch cleared before the talk continues, so
        // Open_Decision_Set cannot reopen it.
        m_UI.Openning.Decision.SetActive(false);
        Open_Decision_Switch = false;
        Next_Openning_Set();
    }

    /// <summary>
    /// Shows the Normal-mode confirm screen before play. It switches the result buttons to the
    /// Normal set, hides the Infinity UI and fills hint cards and the newspaper from the day row.
    /// Hint_idx[0] == -1 marks a day without hints. Each hint with a non-zero Stack_info text id
    /// fills card i, so a day's hint list must fit the Info_Sprite array. A Paper_idx of -1, or a
    /// Paper text id of 0, hides the newspaper.
    /// </summary>
    private IEnumerator Stage_Wait()
    {
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);

        m_UI.Confirm.Infinity_Info.SetActive(false);
        m_UI.Result.Infinity_Button.SetActive(false);
        m_UI.Result.Normal_Button.SetActive(true);
        m_UI.Confirm.gameObject.SetActive(true);
        m_UI.Confirm.Info_OpenButton.SetActive(true);

        m_UI.GameEnd.gameObject.SetActive(false);
        m_UI.GameOpen.gameObject.SetActive(false);
        m_UI.Ingame_Tutorial.Infinity_UI.SetActive(false);
        m_UI.Ingame_Tutorial.Bonus_Energy_Bar.SetActive(true);

        // All cards are hidden first, so cards from the previous day do not linger when this day
        // lists fewer hints.
        for (int i = 0; i < m_UI.Confirm.Info_Sprite.Length; i++)
        {
            m_UI.Confirm.Info_Sprite[i].gameObject.SetActive(false);
        }
        if (m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Hint_idx[0] != -1)
        {
            for(int i=0; i<m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Hint_idx.Length; i++)
            {
                Info_HintData m_Data = m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Hint_idx[i]];
                if (m_Data.Stack_info != 0)
                {
                    m_UI.Confirm.Info_Sprite[i].atlas = FindAtlas(m_Data.Stack_atlas);
                    m_UI.Confirm.Info_Sprite[i].spriteName = m_Data.Stack_sprite;
                    m_UI.Confirm.Info_Label[i].text = Text_Color(Translate_Text(m_Data.Stack_info));
                    m_UI.Confirm.Info_Sprite[i].gameObject.SetActive(true);
                    m_UI.Confirm.Info.SetActive(true);
                }
                else
                {
                    m_UI.Confirm.Info_Sprite[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_UI.Confirm.Info.SetActive(false);
        }

        if (m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx != -1)
        {
            m_UI.Confirm.Paper_Sprite.atlas = FindAtlas(m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx].Paper_atlas);
            m_UI.Confirm.Paper_Sprite.spriteName = m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx].Paper_sprite;
            if (m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx].Paper != 0)
            {
                m_UI.Confirm.Paper_Label.text = Translate_Text(m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx].Paper);
                m_UI.Confirm.Paper.SetActive(true);
            }
            else
            {
                m_UI.Confirm.Paper.SetActive(false);
            }
        }
        else
        {
            m_UI.Confirm.Paper.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the confirm button at once so it cannot be pressed again while the coroutine runs.
    /// </summary>
    public void Stage_Set()
    {
        m_UI.Confirm.Info_OpenButton.SetActive(false);
        StartCoroutine(Stage_Set_C());
    }
    /// <summary>
    /// In Normal mode the in-game tutorial takes over on day index 0 until Tutorial reaches 70, and
    /// on day index 17 until it reaches 76. Otherwise play starts with gameplay music, the goal
    /// label, an empty pool and the first character. A save with Tutorial 58 goes to
    /// Tutorial_Box_Setting on day 0 but plays directly on day 3. Infinity mode starts play
    /// directly.
    /// </summary>
    private IEnumerator Stage_Set_C()
    {
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);

        if(m_Game_Mode == Game_Mode.Normal)
        {
            if (m_Player_Stat.Tutorial >= 70 || m_Player_Stat.Day != 0)
            {
                if (m_Player_Stat.Tutorial >= 76 || m_Player_Stat.Day != 17)
                {
                    m_UI.Confirm.gameObject.SetActive(false);
                    m_Sound.Audio_Play_BG(1);
                    m_UI.People_Need_Label.text = m_Day_Stat.Need_People + "/" + Need_People;
                    // An empty pool makes Character_Set refill it from the day row on its first
                    // call.
                    Character_IdxList = new List<int>();
                    Next_Stage_Set(Stage_PlayIdx);
                }
                else
                {
                    m_UI.Confirm.gameObject.SetActive(false);
                    Tutorial_Box_Setting();
                }
            }
            else
            {
                m_UI.Confirm.gameObject.SetActive(false);
                Tutorial_Box_Setting();
            }
        }
            else if (m_Game_Mode == Game_Mode.Infinity)
        {
            m_UI.Result.Infinity_Store_Button.SetActive(false);
            m_UI.Confirm.gameObject.SetActive(false);
            m_Sound.Audio_Play_BG(1);
            m_UI.People_Need_Label.text = m_Day_Stat.Need_People + "/" + Need_People;
            Character_IdxList = new List<int>();
            Next_Stage_Set(Stage_PlayIdx);
        }
    }
    /// <summary>
    /// Clears the weather overlays. In Normal mode it then applies the day row: the supervisor
    /// flag, which also resets the miss count, weather codes 1 fog, 2 lightning and 3 rain (several
    /// may be listed), the iron-door button and the battery icons. Infinity mode rolls
    /// Random.Range(0, 4), where 0 leaves clear weather, and offers the iron door with all
    /// batteries lit.
    /// </summary>
    private void Event_Stage_Set()
    {
        m_UI.Ingame_Tutorial.Fog.SetActive(false);
        m_UI.Ingame_Tutorial.Lightning.SetActive(false);
        m_UI.Ingame_Tutorial.Rain[0].SetActive(false);
        m_UI.Ingame_Tutorial.Rain[1].SetActive(false);
        if(m_Game_Mode == Game_Mode.Normal)
        { 
        if (m_DAY.Supervisor == 1)
        {
            m_UI.Ingame_Tutorial.Supervisor_Icon.SetActive(true);
            check_Supervisor_Count = 0;
            check_Supervisor = true;
        }
        else
        {
            check_Supervisor = false;
        }

        for (int i = 0; i < m_DAY.Weather.Length; i++)
        {
            if (m_DAY.Weather[i] == 1)
            {
                m_UI.Ingame_Tutorial.Fog.SetActive(true);
            }
            else if (m_DAY.Weather[i] == 2)
            {
                m_UI.Ingame_Tutorial.Lightning.SetActive(true);
            }
            else if (m_DAY.Weather[i] == 3)
            {
                m_UI.Ingame_Tutorial.Rain[0].SetActive(true);
                m_UI.Ingame_Tutorial.Rain[1].SetActive(true);
            }
        }

        if(m_DAY.Iron_door == 1)
        {
            m_UI.Ingame_Tutorial.Iron_Button.SetActive(true);
        }
        else
        {
            m_UI.Ingame_Tutorial.Iron_Button.SetActive(false);
        }

        // Icon i is on when Battery > i, so Battery 2 lights icons 0 and 1 and leaves 2 off. The
        // same value lengthens the clock in Stage_Info_Set and scales the timer bar in Update.
        for (int i=0; i<3; i++)
        {
            if(m_DAY.Battery>i)
                m_UI.Ingame_Tutorial.Battery_IconList[i].GetComponent<UISprite>().spriteName = "Ui_Battery_On";
            else
                m_UI.Ingame_Tutorial.Battery_IconList[i].GetComponent<UISprite>().spriteName = "Ui_Battery_Off";
        }
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            int random = Random.Range(0, 4);
            if (random == 1)
            {
                m_UI.Ingame_Tutorial.Fog.SetActive(true);
            }
            else if (random == 2)
            {
                m_UI.Ingame_Tutorial.Lightning.SetActive(true);
            }
            else if (random == 3)
            {
                m_UI.Ingame_Tutorial.Rain[0].SetActive(true);
                m_UI.Ingame_Tutorial.Rain[1].SetActive(true);
            }
            m_UI.Ingame_Tutorial.Iron_Button.SetActive(true);
            for (int i = 0; i < 3; i++)
                m_UI.Ingame_Tutorial.Battery_IconList[i].GetComponent<UISprite>().spriteName = "Ui_Battery_On";
        }
    }

    /// <summary>
    /// Advances the in-game tutorial by one case per call, incrementing m_Player_Stat.Tutorial each
    /// time. The entry test matches Stage_Set_C: it runs only on day 0 with Tutorial below 70 or
    /// day 17 with Tutorial below 76, and otherwise starts the stage. Case 69 moves the counter to
    /// 70, which ends the day-0 sequence. Result_Day_C turns 70 into 71, so cases 71–75 run on day
    /// 17.
    /// </summary>
    public void Tutorial_Box_Setting()
    {
        if (m_Player_Stat.Tutorial >= 70 || m_Player_Stat.Day != 0)
        {
            if (m_Player_Stat.Tutorial >= 76 || m_Player_Stat.Day != 17)
            {
                m_UI.Ingame_Tutorial.Tutorial_All.SetActive(false);
                Stage_Set();
                return;
            }
        }

        // Tutorial state keeps Update from running the clock or auto-entry while the overlay is
        // up.
        m_Game_State = Game_State.Tutorial;

        Info_TutorialData m_Data = m_DataLoad.tutorial.dataArray[m_Player_Stat.Tutorial];
        m_UI.Ingame_Tutorial.Tutorial_All.SetActive(true);
        m_UI.Ingame_Tutorial.Play_Button.SetActive(true);
        for (int j = 0; j < 3; j++)
            QuestList[j].gameObject.SetActive(true);
        switch (m_Player_Stat.Tutorial)
        {
            // The first step puts a real character and its questions on screen, so the highlight
            // boxes that follow point at live elements.
            case 58:
                m_UI.Character.gameObject.SetActive(true);
                Character_Set(Stage_PlayIdx);
                Quest_Set();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = new Vector3(0, 0, 0);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 59:
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 60:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                // Each highlight passes box centre, box size and text position in this screen's
                // layout coordinates. Tutorial_Panel_Set turns them into the clipping window.
                Tutorial_Panel_Set(new Vector3(- 330f, 0f, 0f), 430, 650, new Vector3(223f, 0f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 61:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(418.0f, -267.0f, 0f), 430, 160, new Vector3(223f, -117f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 62:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(50.0f, 230f, 0f), 435, 138, new Vector3(67f, 65f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 63:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(50.0f, 230f, 0f), 435, 138, new Vector3(67f, 65f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 64:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(31.0f, -41.0f, 0f), 338, 464, new Vector3(38f, -305f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 65:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(32.0f, -41.0f, 0f), 338, 464, new Vector3(38f, -305f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 66:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(401.0f, -52f, 0f), 466, 345, new Vector3(177f, 174f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 67:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(-551.0f, -262.0f, 0f), 203, 207, new Vector3(-187f, -65f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 68:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                Tutorial_Panel_Set(new Vector3(-412.0f, -292f, 0f), 130, 144, new Vector3(3, -106f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 69:
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_UI.Ingame_Tutorial.TutorialText_Background.SetActive(true);
                m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = new Vector3(0, 0, 0);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            // The second block also enables the iron-door button before bringing in a character
            // and its questions.
            case 71:
                m_UI.Character.gameObject.SetActive(true);
                m_UI.Ingame_Tutorial.Iron_Button.SetActive(true);
                Character_Set(Stage_PlayIdx);
                Quest_Set();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = new Vector3(0, 0, 0);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 72:
                m_UI.Ingame_Tutorial.Tutorial_Event_00.SetActive(true);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = new Vector3(212, 0, 0);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 73:
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = new Vector3(212f, 0f, 0f);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            case 74:
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                Tutorial_Panel_Set(new Vector3(181f, -274f, 0f), 200, 160, new Vector3(212f, 0f, 0f));
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(true);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
            // The last step closes the event panel and recentres the text. The counter becomes 76,
            // so the next call starts the stage.
            case 75:
                m_UI.Ingame_Tutorial.Tutorial_Event_00.SetActive(false);
                m_UI.Ingame_Tutorial.TutorialPanel.SetActive(false);
                m_UI.Ingame_Tutorial.TutorialText_Background.SetActive(true);
                m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = new Vector3(0, 0, 0);
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Ingame_Tutorial.TutorialText.GetComponent<UILabel>().text = Translate_Text(m_Data.Ko);
                m_Player_Stat.Tutorial = m_Player_Stat.Tutorial + 1;
                break;
        }
    }

    /// <summary>
    /// Moves the clipping panel that frames the highlighted area and shifts the dimmed background
    /// by the opposite offset, which keeps the background still on screen while the window moves.
    /// The frame sprite is 85% of the width and 90% of the height in integer math, so 430 x 650
    /// gives 365 x 585.
    /// </summary>
    private void Tutorial_Panel_Set(Vector3 box_pos, int width, int height, Vector3 text_pos)
    {
        m_UI.Ingame_Tutorial.TutorialText_Background.SetActive(false);
        m_UI.Ingame_Tutorial.TutorialPanel.transform.localPosition = box_pos;
        m_UI.Ingame_Tutorial.TutorialPanel.GetComponent<UIPanel>().SetRect(0, 0, width, height);
        m_UI.Ingame_Tutorial.Tutorial_Background.transform.localPosition = -box_pos;
        m_UI.Ingame_Tutorial.Tutorial_Box.width = width * 85 / 100;
        m_UI.Ingame_Tutorial.Tutorial_Box.height = height * 90 / 100;
        m_UI.Ingame_Tutorial.TutorialText.transform.localPosition = text_pos;
    }

    /// <summary>
    /// Brings on the next arrival: picks a character, deals its questions, arms the per-type timers
    /// and plays the entrance, after which state returns to Play. Stage_PlayIdx, not the parameter,
    /// selects the day row.
    /// </summary>
    public void Next_Stage_Set(int stageNumber)
    {
        Character_Set(Stage_PlayIdx);
        Quest_Set();
        Event_Zombie_Set();
        StartCoroutine(Stage_Animation_Play());
    }

    /// <summary>
    /// Z_type 2 and 5 restart the 2-second auto-entry timer that Update watches. Z_type 5 also
    /// shows the touch overlay, which is hidden for every other type.
    /// </summary>
    private void Event_Zombie_Set()
    {
        Info_CharacterData m_Data = m_DataLoad.info_Character.dataArray[Character_Idx];
        if (m_Data.Z_type == 2 || m_Data.Z_type == 5)
            check_zombie_Enter_Time = 0;
        if (m_Data.Z_type == 5)
            m_UI.Event_Zombie_Touch.SetActive(true);
        else
            m_UI.Event_Zombie_Touch.SetActive(false);
    }

    /// <summary>
    /// Questions and the play button stay hidden for the whole Character_Enter clip. State becomes
    /// Play only afterwards, so answers, door toggles and auto-entry cannot fire while the
    /// character is still walking in.
    /// </summary>
    private IEnumerator Stage_Animation_Play()
    {
        for (int j = 0; j < 3; j++)
            QuestList[j].SetActive(false);
        m_UI.Ingame_Tutorial.Play_Button.SetActive(false);
        m_UI.Character.GetComponent<Animation>().Play("Character_Enter");
        yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Enter").length);
        for (int j = 0; j < 3; j++)
            QuestList[j].SetActive(true);
        m_UI.Ingame_Tutorial.Play_Button.SetActive(true);
        m_Game_State = Game_State.Play;
    }
    
    /// <summary>
    /// Toggles the iron door only in Play state, and calls in any other state leave
    /// Check_Iron_Door_Open unchanged. The Z_type 3 judgement reads this flag.
    /// </summary>
    public void Iron_Door_Open()
    {
        if (m_Game_State == Game_State.Play)
        {
            if (!Check_Iron_Door_Open)
            {
                m_UI.Door.GetComponent<Animation>().Play("Iron_Door_Open");
                Effect_Sound_Play("SE_Irondoor");
                Check_Iron_Door_Open = true;
            }
            else
            {
                m_UI.Door.GetComponent<Animation>().Play("Iron_Door_Close");
                Effect_Sound_Play("SE_Irondoor");
                Check_Iron_Door_Open = false;
            }
        }
    }

    // 입구를 들어가거나 답변을 입력하면 이곳으로 보내짐
    public void Next_Stage_Chapter(bool enterZone)
    {
        // Only the first call per character starts a judgement, because the coroutine leaves Play
        // state immediately.
        if (m_Game_State == Game_State.Play)
            StartCoroutine(Next_Stage_Animation(enterZone));
    }
    /// <summary>
    /// Judges the current character, where enterZone true means admitted. Rows with Specify 0 are
    /// scored as people: admitting gives +1 people and reputation and counts toward the goal, while
    /// refusing costs 3 people and 1 reputation. Other rows score the reverse. Several Specify 1
    /// Z_types alter this, as noted at each branch. Afterwards the next character arrives, or the
    /// day ends as a people failure if people fell to 0 or below.
    /// </summary>
    private IEnumerator Next_Stage_Animation(bool enterZone)
    {
        m_Game_State = Game_State.Result_Judge;

        bool checkPeople = false;
        m_UI.Character.m_TalkBox.SetActive(false);

        for (int j = 0; j < 3; j++)
            QuestList[j].SetActive(false);

        m_UI.Ingame_Tutorial.Play_Button.SetActive(false);
        Info_CharacterData m_Data = m_DataLoad.info_Character.dataArray[Character_Idx];

        // Specify 1 with Z_type 1 swaps the choice. Refusing plays the exit and event, then is
        // judged as an admission and penalised. Admitting is judged as a refusal and rewarded.
        if (m_Data.Specify == 1 && m_Data.Z_type == 1)
        {
            if (!enterZone)
            {
                m_UI.Character.GetComponent<Animation>().Play("Character_Out");
                yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Out").length / 2);

                Effect_Sound_Play("SE_swish");

                m_UI.Result.EventList[0].SetActive(true);
                enterZone = true;
            }
            else
            {
                enterZone = false;
            }
        }

        // Specify 1, Z_type 2, admitted (also the result of the 2-second auto-entry): an event
        // card and camera shake play and 5 seconds come off the clock, before the penalised
        // admission below.
        if (m_Data.Specify == 1 && m_Data.Z_type == 2 && enterZone)
        {
            m_UI.Result.EventList[1].GetComponent<TweenScale>().ResetToBeginning();
            m_UI.Result.EventList[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            Controller_CameraShake.CameraShake(0.03f);
            Effect_Sound_Play(string.Empty, 8);
            yield return new WaitForSeconds(0.5f);
            m_UI.Result.EventList[1].SetActive(false);
            Time_Left_Enemy -= 5f;
        }

        // Specify 1, Z_type 3 ignores the choice. With the iron door closed, the miss line plays
        // with shake and overlays EventList[2] and [3], which Update hides after 10 s. With the
        // door open, the correct line plays. People, reputation and day counters do not change in
        // either case.
        if (m_Data.Specify == 1 && m_Data.Z_type == 3)
        {
            if (!Check_Iron_Door_Open)
            {
                // The overlay timer restarts so the overlays stay the full 10 seconds.
                check_zombie_Draw_Time = 0f;
                Controller_CameraShake.CameraShake(0.03f);
                Effect_Sound_Play(string.Empty, 7);
                m_UI.Result.EventList[2].GetComponent<TweenScale>().ResetToBeginning();
                m_UI.Result.EventList[2].SetActive(true);
                m_UI.Result.EventList[3].GetComponent<TweenScale>().ResetToBeginning();
                m_UI.Result.EventList[3].SetActive(true);

                // Response lines are drawn at random from the character's Result_miss or
                // Result_correct list. Each list must have at least one entry.
                Result_ResponseData m_miss_Data = m_DataLoad.result_response.dataArray[m_Data.Result_miss[Random.Range(0, m_Data.Result_miss.Length)]];
                m_UI.Result.Result_Judge_Text.text = Translate_Text(m_miss_Data.Ko);
                m_UI.Result.Result_Judge_Sprite.spriteName = m_miss_Data.Spritename;
                m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();
            }
            else
            {
                Result_ResponseData m_correct_Data = m_DataLoad.result_response.dataArray[m_Data.Result_correct[Random.Range(0, m_Data.Result_correct.Length)]];
                m_UI.Result.Result_Judge_Text.text = Translate_Text(m_correct_Data.Ko);
                m_UI.Result.Result_Judge_Sprite.spriteName = m_correct_Data.Spritename;
                m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();
            }
            m_UI.Character.GetComponent<Animation>().Play("Character_Out");
            yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Out").length / 4);
            Effect_Sound_Play("SE_swish");
            m_UI.Result.Result_Judge_Text.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.Result.Result_Judge.SetActive(true);

            yield return new WaitForSeconds(1f);
        }
        else
        {
            // Set on every penalised outcome. It adds the camera shake and the longer 1.5 s pause
            // after the judge text.
            bool check_Warning = false;
            if (enterZone)
            {
                if (Check_Iron_Door_Open)
                {
                    Iron_Door_Open();
                }

                // The door opens and the coroutine waits half its clip before the character moves
                // through.
                m_UI.Door.GetComponent<Animation>().Play("Door_Open");
                Effect_Sound_Play(string.Empty, 3);

                yield return new WaitForSeconds(m_UI.Door.GetComponent<Animation>().GetClip("Door_Open").length / 2);

                // The Z_type 1 character exited during the swap above, so it walks back in before
                // entering.
                if (m_Data.Specify == 1 && m_Data.Z_type == 1)
                {
                    m_UI.Result.EventList[0].SetActive(false);

                    m_UI.Character.GetComponent<Animation>().Play("Character_Enter");
                    yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Enter").length);
                }

                // Specify 1, Z_type 4 uses its own entry clip with an extra sound at 40% of the
                // clip. All other characters use the standard entry at 25%.
                if (m_Data.Specify == 1 && m_Data.Z_type == 4)
                {
                    m_UI.Character.GetComponent<Animation>().Play("Character_In_C");
                    yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_In_C").length * 0.4f);
                    Effect_Sound_Play("SE_swish");
                    Effect_Sound_Play(string.Empty, 9);
                }
                else
                {
                    m_UI.Character.GetComponent<Animation>().Play("Character_In");
                    yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_In").length * 0.25f);
                    Effect_Sound_Play("SE_swish");
                }

                m_UI.Result.gameObject.SetActive(true);
                // An admitted Specify 0 character raises all the gain counters together, including
                // Infinity_Honor, the store currency, which also grows in Normal mode.
                if (m_Data.Specify == 0)
                {
                    Result_ResponseData m_response_Data = m_DataLoad.result_response.dataArray[m_Data.Result_correct[Random.Range(0, m_Data.Result_correct.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_response_Data.Ko);

                    m_UI.Result.Result_Judge_Sprite.spriteName = m_response_Data.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();

                    m_Player_Stat.People = m_Player_Stat.People + 1;
                    m_Player_Stat.Reputation = m_Player_Stat.Reputation + 1;
                    m_Day_Stat.Need_People = m_Day_Stat.Need_People + 1;
                    m_Day_Stat.People_Pass = m_Day_Stat.People_Pass + 1;
                    m_Day_Stat.Reputation = m_Day_Stat.Reputation + 1;
                    Infinity_Honor += 1;

                    m_UI.Result.Result_Character.spriteName = "Result_Char_1";
                    m_UI.Result.Result_Label.text = "+1";
                    m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                    m_UI.Result.Result_Character.gameObject.SetActive(true);
                }
                else
                {
                    Result_ResponseData m_response_Data = m_DataLoad.result_response.dataArray[m_Data.Result_miss[Random.Range(0, m_Data.Result_miss.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_response_Data.Ko);

                    m_UI.Result.Result_Judge_Sprite.spriteName = m_response_Data.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();

                    m_UI.Result.Warning.SetActive(true);
                    check_Warning = true;
                    // In Infinity mode each shield charge absorbs one penalty: no people or
                    // reputation are lost and no result sprite appears, though the warning and
                    // shake still play.
                    if (Add_Shield > 0 && m_Game_Mode == Game_Mode.Infinity)
                    {
                        Add_Shield -= 1;
                    }
                    else
                    {
                        // The penalty is 3 people plus Infinity_Decrease_People, applied only in
                        // Infinity, and the label shows the sum. Infinity stage index 4 adds 2, so
                        // the label reads -5. Normal mode shows -3 while Infinity_Stage_PlayIdx is
                        // 0.
                        m_Player_Stat.People = m_Player_Stat.People - 3;
                        m_Player_Stat.Reputation = m_Player_Stat.Reputation - 1;
                        m_Day_Stat.Zombie_Fail = m_Day_Stat.Zombie_Fail + 1;
                        m_Day_Stat.Reputation = m_Day_Stat.Reputation - 1;
                        if (m_Game_Mode == Game_Mode.Infinity)
                        {
                            m_Player_Stat.People -= Infinity_Decrease_People;
                        }
                        m_UI.Result.Result_Character.spriteName = "Result_Char_2";
                        m_UI.Result.Result_Label.text = (-3-Infinity_Decrease_People).ToString();
                        m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.Result.Result_Character.gameObject.SetActive(true);
                    }

                    // People at or below 0 sends the coroutine down the game-over path after the
                    // animations.
                    if (m_Player_Stat.People <= 0)
                    {
                        checkPeople = true;
                    }

                    // Supervisor days count penalised judgements. Game_Over_Effect turns the count
                    // into a favor change.
                    if (check_Supervisor)
                        check_Supervisor_Count += 1;
                }
                m_UI.Door.GetComponent<Animation>().Play("Door_Close");
            }
            else
            {
                // Refused: the character exits, and the line plays a quarter of the way through
                // the exit clip.
                m_UI.Character.GetComponent<Animation>().Play("Character_Out");
                yield return new WaitForSeconds(m_UI.Character.GetComponent<Animation>().GetClip("Character_Out").length / 4);
                Effect_Sound_Play("SE_swish");

                // A refused Specify 0 character costs the same penalty as an admitted non-people
                // character but counts as People_Fail.
                if (m_Data.Specify == 0)
                {
                    Result_ResponseData m_response_Data = m_DataLoad.result_response.dataArray[m_Data.Result_miss[Random.Range(0, m_Data.Result_miss.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_response_Data.Ko);

                    m_UI.Result.Result_Judge_Sprite.spriteName = m_response_Data.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();

                    m_UI.Result.Warning.SetActive(true);
                    check_Warning = true;
                    if (Add_Shield > 0 && m_Game_Mode == Game_Mode.Infinity)
                    {
                        Add_Shield -= 1;
                    }
                    else
                    {
                        m_Player_Stat.People = m_Player_Stat.People - 3;
                        m_Player_Stat.Reputation = m_Player_Stat.Reputation - 1;
                        m_Day_Stat.Reputation = m_Day_Stat.Reputation - 1;
                        m_Day_Stat.People_Fail = m_Day_Stat.People_Fail + 1;
                        if (m_Game_Mode == Game_Mode.Infinity)
                        {
                            m_Player_Stat.People -= Infinity_Decrease_People;
                        }
                        m_UI.Result.Result_Character.spriteName = "Result_Char_2";
                        m_UI.Result.Result_Label.text = (-3 - Infinity_Decrease_People).ToString();
                        m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                        m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                        m_UI.Result.Result_Character.gameObject.SetActive(true);
                    }
                    if (m_Player_Stat.People <= 0)
                    {
                        checkPeople = true;
                    }

                    if (check_Supervisor)
                        check_Supervisor_Count += 1;
                }
                else
                {
                    // A refused non-people character earns the same gain as an admitted person and
                    // counts toward the goal as Zombie_Pass.
                    Result_ResponseData m_response_Data = m_DataLoad.result_response.dataArray[m_Data.Result_correct[Random.Range(0, m_Data.Result_correct.Length)]];
                    m_UI.Result.Result_Judge_Text.text = Translate_Text(m_response_Data.Ko);

                    m_UI.Result.Result_Judge_Sprite.spriteName = m_response_Data.Spritename;
                    m_UI.Result.Result_Judge_Sprite.MakePixelPerfect();

                    m_Day_Stat.Need_People = m_Day_Stat.Need_People + 1;

                    m_Player_Stat.People = m_Player_Stat.People + 1;
                    m_Player_Stat.Reputation = m_Player_Stat.Reputation + 1;
                    m_Day_Stat.Reputation = m_Day_Stat.Reputation + 1;
                    m_Day_Stat.Zombie_Pass = m_Day_Stat.Zombie_Pass + 1;
                    Infinity_Honor += 1;

                    m_UI.Result.Result_Character.spriteName = "Result_Char_1";
                    m_UI.Result.Result_Label.text = "+1";
                    m_UI.Result.Result_Character.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Result.Result_Character.GetComponent<TweenPosition>().ResetToBeginning();
                    m_UI.Result.Result_Character.gameObject.SetActive(true);
                }
            }
            m_UI.Result.Result_Judge_Text.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.Result.Result_Judge.SetActive(true);

            // The pause before the next character is 0.5 s, plus 1.5 s with shake after a penalty
            // or 0.5 s more otherwise.
            yield return new WaitForSeconds(.5f);
            if (check_Warning)
            {
                Controller_CameraShake.CameraShake(0.03f);
                Effect_Sound_Play(string.Empty, 0);
                yield return new WaitForSeconds(1.5f);
            }
            else
                yield return new WaitForSeconds(.5f);
        }

        // Refreshes honor, goal and header labels, then brings on the next character, which sets
        // state back to Play after its entrance.
        if (!checkPeople)
        {
            m_UI.Ingame_Tutorial.Infinity_Honor.text = Infinity_Honor.ToString();
            m_UI.People_Need_Label.text = m_Day_Stat.Need_People + "/" + Need_People;
            UI_Data_Show();
            m_UI.Result.Result_Judge.SetActive(false);
            Next_Stage_Set(Stage_PlayIdx);
        }
        else
        {
            // The people failure uses reason "Peaple" and ends the day as not cleared.
            m_UI.Result.Result_Judge.SetActive(false);
            Game_Over_Reason = "Peaple";
            StartCoroutine(Game_Over_Effect(false));
        }

        m_UI.Result.Warning.SetActive(false);
    }

    /// <summary>
    /// Sets the stage's goal and clock, the Infinity penalty size and fresh day counters. Test
    /// overrides come last so they take precedence.
    /// </summary>
    private void Stage_Info_Set(int stageNumber)
    {
        if (m_Game_Mode == Game_Mode.Normal)
        {
            // The Normal clock is Time plus 30 s per battery, and the bar total is a fixed 45 plus
            // 30 per battery. With Time 45 and Battery 2 both are 105, so the bar starts full.
            m_DAY = m_DataLoad.info_Day.dataArray[stageNumber];
            Need_People = m_DAY.Needpeople;
            Time_Left_Enemy = m_DataLoad.info_Day.dataArray[stageNumber].Time + m_DataLoad.info_Day.dataArray[stageNumber].Battery * 30f;
            Time_Total_Enemy = 45f + m_DataLoad.info_Day.dataArray[stageNumber].Battery * 30f;
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            // The Infinity goal grows by 1.5 per stage in integer steps and stops at 25. Index 4
            // gives 3 + 4 + 2 = 9.
            Need_People = Init_Need_People + Infinity_Stage_PlayIdx + (Infinity_Stage_PlayIdx/2);
            if (Need_People > 25)
                Need_People = 25;
            // The Infinity clock adds 5 s per stage but loses 8 or 16 s when the index is not a
            // multiple of 3, and is capped at 110. Past the cap, each index point above the goal
            // removes one more second. Index 4 gives 50 + 20 - 8 = 62. Index 30 gives 200, capped
            // to 110, and with the goal at 25 the clock is 105.
            Time_Left_Enemy = 50 + Infinity_Stage_PlayIdx * 5 - (Infinity_Stage_PlayIdx % 3) * 8;
            if(Time_Left_Enemy > 110)
            {
                Time_Left_Enemy = 110;
                if(Infinity_Stage_PlayIdx > Need_People)
                {
                    Time_Left_Enemy -= Infinity_Stage_PlayIdx - Need_People;
                }
            }
            Time_Total_Enemy = Time_Left_Enemy;
        }
        // Extra people lost per Infinity penalty is index/3 + index/4, so index 4 gives 1 + 1 = 2
        // and index 12 gives 4 + 3 = 7.
        Infinity_Decrease_People = Infinity_Stage_PlayIdx / 3 + (Infinity_Stage_PlayIdx / 4);
       
        // Counters restart so the results sheet reports only this stage.
        m_Day_Stat = new Day_Stat(0, 0, 0, 0, 0, 0);
        if (Release_Version_Game == false)
        {
            Need_People = Test_NeedPeople;
            Time_Left_Enemy = Test_Time;
        }
        if (Version_Test_Game == true)
        {
            Need_People = 0;
            Time_Left_Enemy = 1f;
            m_Player_Stat.People += 10000;
        }
    }

    /// <summary>
    /// Picks the next arrival from Character_IdxList, which is refilled from the day row in Normal
    /// mode or from Infinity_Character_IdxList in Infinity mode whenever it is empty. The chosen
    /// index is removed, so each entry appears once per refill, and an index listed twice can
    /// appear twice. It then loads the body and info-card skeletons and info text, adds the stalker
    /// skeleton for Specify 1 Z_type 4 rows, and rebuilds Quest_AnswerList as 0..Quest.Length-1.
    /// </summary>
    private void Character_Set(int stageNumber)
    {
        m_UI.Character.gameObject.SetActive(true);
        if (m_Game_Mode == Game_Mode.Normal)
        {
            if (Character_IdxList.Count <= 0)
            {
                foreach (int Character_Add in m_DataLoad.info_Day.dataArray[stageNumber].Character)
                {
                    Character_IdxList.Add(Character_Add);
                }
                if (Release_Version_Game == false)
                    print("End");
            }
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            if (Character_IdxList.Count <= 0)
            {
                foreach (int Character_Add in Infinity_Character_IdxList)
                {
                    Character_IdxList.Add(Character_Add);
                }
                if (Release_Version_Game == false)
                    print("End");
            }
        }

        int number = Random.Range(0, Character_IdxList.Count);
        // A forced test index leaves the pool untouched.
        if (Release_Version_Game == false && Test_Character_Idx != -1)
            Character_Idx = Test_Character_Idx;
        else
        {
            Character_Idx = Character_IdxList[number];
            // List.Remove drops the first entry with this value, so a duplicate later in the pool
            // stays available.
            Character_IdxList.Remove(Character_Idx);
        }
        if (Version_Test_Game == true)
            print(Character_Idx);
        m_UI.Character.ReplaceSkel(m_DataLoad.info_Character.dataArray[Character_Idx].Atlasname, m_DataLoad.info_Character.dataArray[Character_Idx].Spritename);
        m_UI.Character.AnimationPlay("Idle", true);

        m_UI.InfoFly.m_Skel.gameObject.SetActive(true);
        m_UI.InfoFly.ReplaceSkel(m_DataLoad.info_Character.dataArray[Character_Idx].Info_atlasname, m_DataLoad.info_Character.dataArray[Character_Idx].Info_spritename);

        m_UI.InfoFly.InfoLabel.text = Translate_Text(m_DataLoad.info_Character.dataArray[Character_Idx].Info);
        if (m_DataLoad.info_Character.dataArray[Character_Idx].Z_type == 4 && m_DataLoad.info_Character.dataArray[Character_Idx].Specify == 1)
        {
            m_UI.Character.ReplaceSkel_S(m_DataLoad.info_Character.dataArray[Character_Idx].Atlasname, m_DataLoad.info_Character.dataArray[Character_Idx].Spritename);
            m_UI.Character.AnimationPlay_S("Idle", true);
            m_UI.Character.m_Stalker_Skel.gameObject.SetActive(true);
        }
        else
            m_UI.Character.m_Stalker_Skel.gameObject.SetActive(false);

        Quest_AnswerList = new List<int>();
        for(int i=0; i < m_DataLoad.info_Character.dataArray[Character_Idx].Quest.Length; i++)
        {
            Quest_AnswerList.Add(i);
        }
    }

    /// <summary>
    /// Deals up to three of the character's unasked questions to the buttons at random. A copy of
    /// Quest_AnswerList is drawn from without replacement, so nothing repeats on screen, and spare
    /// buttons are hidden. Each button is bound to Quest_Answer with the question's position in the
    /// Quest array, which also indexes the Talk array. With two questions left, only buttons 0 and
    /// 1 appear.
    /// </summary>
    public void Quest_Set()
    {
        List<int> fakeQuest = GeneralClass.CopyList(Quest_AnswerList);

        for (int j = 0; j < 3; j++)
        {
            if(fakeQuest.Count > 0)
            {
                int select = Random.Range(0, fakeQuest.Count);
                // The Quest entry is a row in info_Quest, whose Ko field holds the translation row
                // for the button text.
                int answer = m_DataLoad.info_Character.dataArray[Character_Idx].Quest[fakeQuest[select]];
                QuestList[j].GetComponentInChildren<UILabel>().text = Translate_Text(m_DataLoad.info_Quest.dataArray[answer].Ko);
                QuestList[j].SetActive(true);
                GeneralClass.AddOnClickEvent(this, QuestList[j].GetComponent<UIButton>(), "Quest_Answer", fakeQuest[select], typeof(int));
                fakeQuest.RemoveAt(select);
            }
            else
            {
                QuestList[j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the reply for questionNumber in the talk box and moves to Quest_Answer state, which
    /// blocks further answers and auto-entry while the clock keeps running. The question leaves
    /// Quest_AnswerList so a later Quest_Set will not deal it again. A Z_type 6 character switches
    /// to its looping "Change" animation unless it is already playing it.
    /// </summary>
    public void Quest_Answer(int questNumber)
    {
        if (m_Game_State == Game_State.Play)
        {
            m_Game_State = Game_State.Quest_Answer;

            Info_CharacterData m_Data = m_DataLoad.info_Character.dataArray[Character_Idx];

            for (int j = 0; j < 3; j++)
                QuestList[j].SetActive(false);

            m_UI.Character.m_TalkBox.SetActive(true);
            m_UI.Character.m_TalkBox_Label.text = Translate_Text(m_DataLoad.info_Talk.dataArray[m_Data.Talk[questNumber]].Ko);
            m_UI.Character.m_TalkBox_Label.GetComponent<TypewriterEffect>().ResetToBeginning();
            // The talk-box skip control is moved to the world origin when the reply starts.
            m_UI.Character.m_TalkBox_Skip.transform.position = Vector3.zero;

            Quest_AnswerList.Remove(questNumber);

            if (m_Data.Z_type == 6 && m_UI.Character.m_Skel.AnimationName != "Change")
            {
                m_UI.Character.AnimationPlay("Change", true);
            }
        }
    }

    /// <summary>
    /// Ends the day and plays the shutter. Order matters: supervisor favor is settled first (no
    /// misses +1, four or more -1, one to three unchanged), then a missed goal overrides clear,
    /// then Day advances only on clear. The closing line comes from the day row's lists in Normal
    /// mode or from fixed row ranges in Infinity, and the skip button appears after 2.5 s of staged
    /// reveals.
    /// </summary>
    private IEnumerator Game_Over_Effect(bool clear)
    {
        m_Game_State = Game_State.Result_Day;

        Info_BookPage_Close();
        Info_NewsPage_Close();

        if (check_Supervisor)
        {
            if (check_Supervisor_Count == 0)
            {
                m_Player_Stat.Favorlist.Supervisor = m_Player_Stat.Favorlist.Supervisor + 1;
            }
            else if (check_Supervisor_Count >= 4)
            {
                m_Player_Stat.Favorlist.Supervisor = m_Player_Stat.Favorlist.Supervisor - 1;
            }
        }

        // A day that times out with the goal met is a clear. Falling short forces failure, and the
        // branch below then sets the reason to "Time" when people remain above 0 or "Peaple"
        // otherwise.
        if (m_Day_Stat.Need_People < Need_People)
        {
            Game_Over_Reason = "Peaple";
            clear = false;
        }

        if (clear)
        {
            // Only m_Player_Stat.Day advances. Stage_PlayIdx keeps the finished day's index, which
            // Ending_C and Result_Day_C rely on to find that day's rows.
            m_Player_Stat.Day = m_Player_Stat.Day + 1;
            Game_Clear = true;
        }
        else
        {
            if (m_Player_Stat.People <= 0)
            {
                Game_Over_Reason = "Peaple";
            }
            else
            {
                Game_Over_Reason = "Time";
            }
            Game_Clear = false;
        }

        if(m_Game_Mode == Game_Mode.Normal)
        {
        if (Game_Clear)
        {
            m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = Translate_Text(m_DataLoad.result_close_response.dataArray[m_DAY.Close_clear[Random.Range(0, m_DAY.Close_clear.Length)]].Ko);
        }
        else
        {
            if (m_Player_Stat.People <= 0)
            {
                m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = Translate_Text(m_DataLoad.result_close_response.dataArray[m_DAY.Close_fail_people[Random.Range(0, m_DAY.Close_fail_people.Length)]].Ko);
            }
            else
            {
                m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = Translate_Text(m_DataLoad.result_close_response.dataArray[m_DAY.Close_fail_timeover[Random.Range(0, m_DAY.Close_fail_timeover.Length)]].Ko);
            }
        }
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            // Infinity draws from fixed row ranges of result_close_response: 8–12 on clear, 0–3
            // when people ran out and 4–7 otherwise. The upper bound of Random.Range is exclusive.
            if (Game_Clear)
            {
                m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = Translate_Text(m_DataLoad.result_close_response.dataArray[Random.Range(8, 13)].Ko);
            }
            else
            {
                if (m_Player_Stat.People <= 0)
                {
                    m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = Translate_Text(m_DataLoad.result_close_response.dataArray[Random.Range(0, 4)].Ko);
                }
                else
                {
                    m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<UILabel>().text = Translate_Text(m_DataLoad.result_close_response.dataArray[Random.Range(4, 8)].Ko);
                }
            }
        }

        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Sprite.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Skip_Button.SetActive(false);
        m_UI.Result.EventList[2].SetActive(false);
        m_UI.Result.EventList[3].SetActive(false);
        if (Check_Iron_Door_Open)
            Iron_Door_Open();
        // Tweens are rewound before the panel activates, so the shutter and character slide in
        // from their start positions every time.
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Sprite.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Ingame_Tutorial.Ingame_Close_Shutter.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.GetComponent<TweenAlpha>().ResetToBeginning();
        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(true);
        Effect_Sound_Play("SE_Shutter");
        yield return new WaitForSeconds(1f);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Sprite.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_UI.Ingame_Tutorial.Ingame_Close_Character_Talk.SetActive(true);
        yield return new WaitForSeconds(1f);
        m_UI.Ingame_Tutorial.Ingame_Close_Skip_Button.SetActive(true);
    }

    /// <summary>
    /// Guards against repeated clicks. Once Game_Over_C sets Result_Day_Judge, further calls are
    /// ignored.
    /// </summary>
    public void Game_Over()
    {
        if(m_Game_State != Game_State.Result_Day_Judge)
            StartCoroutine(Game_Over_C());
    }
    /// <summary>
    /// Builds the results sheet. Negative people are clamped to 0. The Increase_Human bonus adds a
    /// truncated percentage of people, and a supervisor day then adds one person per good
    /// judgement. In Infinity mode honor is shown, and on failure the final score appears with the
    /// continue-by-ad button. The stamp lands after 2 s.
    /// </summary>
    private IEnumerator Game_Over_C()
    {
        m_Game_State = Game_State.Result_Day_Judge;

        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);
        m_UI.Result_Day.Connect_Internet_Continue.SetActive(false);
        m_UI.Result_Day.Continue_AD.SetActive(false);
        m_UI.Result_Day.Infinity_Score.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close.SetActive(false);
        m_UI.Ingame_Tutorial.Ingame_Close_Skip_Button.SetActive(false);
        m_UI.Result_Day.Info_Result_Title.GetComponent<TweenAlpha>().ResetToBeginning();
        m_UI.Result_Day.Info_Result_Title.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Result_Day.Info_People_Pass.alpha = 0;
        m_UI.Result_Day.Info_People_Pass.GetComponent<TweenAlpha>().ResetToBeginning();
        m_UI.Result_Day.Info_People_Pass.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Result_Day.Info_People_Pass.text = m_Day_Stat.People_Pass + "";
        m_UI.Result_Day.Info_People_Fail.text = m_Day_Stat.People_Fail + "";
        m_UI.Result_Day.Info_Zombie_Pass.alpha = 0;
        m_UI.Result_Day.Info_Zombie_Pass.GetComponent<TweenAlpha>().ResetToBeginning();
        m_UI.Result_Day.Info_Zombie_Pass.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Result_Day.Info_Zombie_Pass.text = m_Day_Stat.Zombie_Pass + "";
        m_UI.Result_Day.Info_Zombie_Fail.text = m_Day_Stat.Zombie_Fail + "";
        m_UI.Result_Day.Info_Left.alpha = 0;
        m_UI.Result_Day.Info_Left.GetComponent<TweenAlpha>().ResetToBeginning();
        if (m_Player_Stat.People < 0)
            m_Player_Stat.People = 0;
        // Truncated percentage: 37 people at 20% gives 7.4, so 7 are added and the label reads "37
        // +7".
        int Add_People = (int)(m_Player_Stat.People * Add_People_Percent / 100f);
        m_UI.Result_Day.Info_Left.text = m_Player_Stat.People + "";
        Infinity_Score += m_Day_Stat.People_Pass + m_Day_Stat.Zombie_Pass;
        if (Add_People > 0)
        {
            m_UI.Result_Day.Info_Left.text = m_Player_Stat.People + " +" + Add_People.ToString();
            m_Player_Stat.People += Add_People;
        }
        if (check_Supervisor)
        {
            // The supervisor bonus equals People_Pass + Zombie_Pass for the day and is added after
            // the percentage bonus.
            m_UI.Result_Day.Info_Bonus.text = "Bonus : " + (m_Day_Stat.People_Pass + m_Day_Stat.Zombie_Pass);
            m_Player_Stat.People = m_Player_Stat.People + m_Day_Stat.People_Pass + m_Day_Stat.Zombie_Pass;
            m_UI.Result_Day.Info_Bonus.gameObject.SetActive(true);
        }
        else
        {
            m_UI.Result_Day.Info_Bonus.gameObject.SetActive(false);
        }

        if (m_Game_Mode == Game_Mode.Normal)
        {
            m_UI.Result_Day.Info_Honor.gameObject.SetActive(false);
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            m_UI.Result_Day.Info_Honor.text = Infinity_Honor.ToString();
            m_UI.Result_Day.Info_Honor.gameObject.SetActive(true);
            if (!Game_Clear)
            {
                // The final Infinity score adds people × 2 and stage index × 5 to the accumulated
                // passes. 12 people on index 4 adds 24 + 20 = 44.
                Infinity_Score += m_Player_Stat.People * 2 + (Infinity_Stage_PlayIdx * 5);
                m_UI.Result_Day.Infinity_Score.GetComponent<UILabel>().text = Infinity_Score.ToString();
                m_UI.Result_Day.Infinity_Score.GetComponent<TweenPosition>().ResetToBeginning();
                m_UI.Result_Day.Infinity_Score.SetActive(true);
                m_UI.Result_Day.Continue_AD.SetActive(true);
            }
        }

        m_UI.Result_Day.Info_Need.text = m_Day_Stat.Need_People + "/" + Need_People;
        m_UI.Result_Day.Info_Next_Button.SetActive(false);
        m_UI.Result_Day.Stamp.transform.localScale = Vector3.zero;
        m_UI.Result_Day.Stamp.GetComponent<TweenScale>().ResetToBeginning();
        if (Game_Clear)
            m_UI.Result_Day.Stamp.GetComponent<UISprite>().spriteName = "UI_Stamp_Pass";
        else
            m_UI.Result_Day.Stamp.GetComponent<UISprite>().spriteName = "UI_Stamp_Fail";
        m_UI.Result_Day.gameObject.SetActive(true);

        yield return new WaitForSeconds(2f);
        Effect_Sound_Play("SE_Stamp");
    }

    /// <summary>
    /// Clears per-stage UI and state: hides the character and info card, empties labels, snapshots
    /// people into Temp_Left_People, closes the iron door and resets both book pages.
    /// Stage_Info_Set then sets goal and clock before Event_Stage_Set applies weather. In Normal
    /// mode Event_Stage_Set reads m_DAY, so this order is required.
    /// </summary>
    private void Stage_Init()
    {
        m_UI.InfoFly.m_Skel.gameObject.SetActive(false);
        m_UI.Character.gameObject.SetActive(false);
        m_UI.Ingame_Tutorial.Play_Button.SetActive(false);
        m_UI.Ingame_Tutorial.Supervisor_Icon.SetActive(false);

        m_UI.InfoFly.InfoLabel.text = string.Empty;
        m_UI.Character.m_TalkBox_Label.text = string.Empty;
        m_UI.People_Need_Label.text = "0/0";
        Temp_Left_People = m_Player_Stat.People;

        m_UI.Result.EventList[2].SetActive(false);
        m_UI.Result.EventList[3].SetActive(false);

        m_UI.Ingame_Tutorial.Iron_Door.transform.localPosition = new Vector3(-7, 443, 0);
        Check_Iron_Door_Open = false;
        BookPage_Idx = 0;
        BookPage_Fly_Idx = 0;

        Stage_Info_Set(Stage_PlayIdx);

        Event_Stage_Set();

        for (int j = 0; j < 3; j++)
            QuestList[j].SetActive(false);

        UI_Data_Show();
    }

    /// <summary>
    /// Continues from the results sheet. In Normal mode, ad builds with m_Player_Stat.Day of 5 or
    /// more show the connect prompt when offline, a rewarded ad after every failed day, and an ad
    /// on every second cleared day via Ad_Count. Show_AdOn then resumes. Without ads the ending
    /// check runs directly. Infinity mode goes to its own ending check.
    /// </summary>
    public void Result_Day()
    {
        if (m_Game_Mode == Game_Mode.Normal)
        {
            if (Ad_Version && m_Player_Stat.Day >= 5)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    m_UI.Result_Day.Connect_Internet.SetActive(true);
                }
                else
                {
                    if (!Game_Clear)
                    {
                        ShowOptions showOptions = new ShowOptions();
                        showOptions.resultCallback = Show_AdOn;
                        Advertisement.Show("rewardedVideo", showOptions);
                    }
                    else
                    {
                        Ad_Count += 1;
                        if (Ad_Count == 2)
                        {
                            Ad_Count = 0;
                            ShowOptions showOptions = new ShowOptions();
                            showOptions.resultCallback = Show_AdOn;
                            Advertisement.Show("rewardedVideo", showOptions);
                        }
                        else
                        {
                            m_UI.Result_Day.Connect_Internet.SetActive(false);
                            m_UI.Result_Day.Info_Next_Button.SetActive(false);
                            StartCoroutine(Check_Ending_Condition(Game_Clear));
                        }
                    }
                }
            }
            else
            {
                m_UI.Result_Day.Connect_Internet.SetActive(false);
                m_UI.Result_Day.Info_Next_Button.SetActive(false);
                StartCoroutine(Check_Ending_Condition(Game_Clear));
            }
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            m_UI.Result_Day.Info_Next_Button.SetActive(false);
            StartCoroutine(Check_Infinity_Ending_Condition(Game_Clear));
        }
    }

    /// <summary>
    /// Retry from the connect prompt. Offline keeps the prompt up. Failed days play the ad, and
    /// cleared days share Ad_Count with Result_Day but show the ad when it reaches 3.
    /// </summary>
    public void Connect_Internet()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            m_UI.Result_Day.Connect_Internet.SetActive(true);
        }
        else
        {
            if (!Game_Clear)
            {
                ShowOptions showOptions = new ShowOptions();
                showOptions.resultCallback = Show_AdOn;
                Advertisement.Show("rewardedVideo", showOptions);
            }
            else
            {
                Ad_Count += 1;
                if (Ad_Count == 3)
                {
                    Ad_Count = 0;
                    ShowOptions showOptions = new ShowOptions();
                    showOptions.resultCallback = Show_AdOn;
                    Advertisement.Show("rewardedVideo", showOptions);
                }
                else
                {
                    m_UI.Result_Day.Connect_Internet.SetActive(false);
                    m_UI.Result_Day.Info_Next_Button.SetActive(false);
                    StartCoroutine(Check_Ending_Condition(Game_Clear));
                }
            }
        }
    }

    /// <summary>
    /// Ad callback. ShowResult is ignored, so finished, skipped and failed ads all continue the
    /// same way.
    /// </summary>
    public void Show_AdOn(ShowResult result)
    {
        m_UI.Result_Day.Connect_Internet.SetActive(false);
        m_UI.Result_Day.Info_Next_Button.SetActive(false);
        StartCoroutine(Check_Ending_Condition(Game_Clear));
    }

    /// <summary>
    /// Builds the closing scene after a cleared day with no ending. It fades, returns to menu music
    /// and decides which of Brian, Belle and Alan (buttons and portraits 0, 1 and 2) can be talked
    /// to. A character is offered when this day has a "Start" row for them whose entry condition
    /// holds, and only the first such row counts. Next Day shows when nobody is offered, or when
    /// the game was completed once and no offered character has a later decision row.
    /// </summary>
    private IEnumerator Result_Day_C()
    {
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);

        m_UI.Ingame.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(false);
        m_UI.Closing.gameObject.SetActive(true);
        m_UI.Closing.TypeWrite_Button.SetActive(false);

        m_Sound.Audio_Play_BG(0);

        // Tutorial 70, reached after the day-0 in-game tutorial, shows the closing hint once and
        // moves the counter to 71.
        if (m_Player_Stat.Tutorial == 70)
        {
            m_Player_Stat.Tutorial++;
            m_UI.Closing.Tutorial.SetActive(true);
        }
        else
        {
            m_UI.Closing.Tutorial.SetActive(false);
        }

        for (int i = 0; i < 3; i++)
        {
            m_UI.Closing.ButtonList[i].SetActive(false);
            m_UI.Closing.SpriteList[i].gameObject.SetActive(false);
            m_UI.Closing.SpriteList[i].color = Color.gray;
        }

        List<bool> Check_Talk_PeopleList = new List<bool>()
        {
            false,
            false,
            false
        };

        bool Check_Skip_Talk = true;

        for (int i = 0; i < m_DataLoad.scenario_Close.dataArray.Length; i++)
        {
            Scenario_CloseData data = m_DataLoad.scenario_Close.dataArray[i];

            // m_Player_Stat.Day has already advanced, but Stage_PlayIdx still holds the finished
            // day, so Day == Stage_PlayIdx + 1 selects the day just played.
            if (data.Day == Stage_PlayIdx + 1)
            {
                if (data.Select_character == "Brian" && !Check_Talk_PeopleList[0] && data.Talk_idx == "Start")
                {
                    if (data.Condition_enter == "-")
                    {
                        m_UI.Closing.ButtonList[0].SetActive(true);
                        m_UI.Closing.SpriteList[0].color = Color.white;
                        m_UI.Closing.SpriteList[0].gameObject.SetActive(true);
                        Check_Talk_PeopleList[0] = true;
                    }
                    else
                    {
                        if (m_Player_Stat.Find_Key(data.Condition_enter) == data.Condition_enter_value)
                        {
                            m_UI.Closing.ButtonList[0].SetActive(true);
                            m_UI.Closing.SpriteList[0].color = Color.white;
                            m_UI.Closing.SpriteList[0].gameObject.SetActive(true);
                            Check_Talk_PeopleList[0] = true;
                        }
                    }
                }
                else if (data.Select_character == "Brian" && Check_Talk_PeopleList[0] && data.Decision == 1)
                {
                    if (m_Play_Save_Data.Game_Clear)
                        Check_Skip_Talk = false;
                }

                if (data.Select_character == "Belle" && !Check_Talk_PeopleList[1] && data.Talk_idx == "Start")
                {
                    if (data.Condition_enter == "-")
                    {
                        m_UI.Closing.ButtonList[1].SetActive(true);
                        m_UI.Closing.SpriteList[1].color = Color.white;
                        m_UI.Closing.SpriteList[1].gameObject.SetActive(true);
                        Check_Talk_PeopleList[1] = true;
                    }
                    else
                    {
                        if (m_Player_Stat.Find_Key(data.Condition_enter) == data.Condition_enter_value)
                        {
                            m_UI.Closing.ButtonList[1].SetActive(true);
                            m_UI.Closing.SpriteList[1].color = Color.white;
                            m_UI.Closing.SpriteList[1].gameObject.SetActive(true);
                            Check_Talk_PeopleList[1] = true;
                        }
                    }
                }
                else if(data.Select_character == "Belle" && Check_Talk_PeopleList[1] && data.Decision == 1)
                {
                    if (m_Play_Save_Data.Game_Clear)
                        Check_Skip_Talk = false;
                }

                if (data.Select_character == "Alan" && !Check_Talk_PeopleList[2] && data.Talk_idx == "Start")
                {
                    if (data.Condition_enter == "-")
                    {
                        m_UI.Closing.ButtonList[2].SetActive(true);
                        m_UI.Closing.SpriteList[2].color = Color.white;
                        m_UI.Closing.SpriteList[2].gameObject.SetActive(true);
                        Check_Talk_PeopleList[2] = true;
                    }
                    else
                    {
                        if (m_Player_Stat.Find_Key(data.Condition_enter) == data.Condition_enter_value)
                        {
                            m_UI.Closing.ButtonList[2].SetActive(true);
                            m_UI.Closing.SpriteList[2].color = Color.white;
                            m_UI.Closing.SpriteList[2].gameObject.SetActive(true);
                            Check_Talk_PeopleList[2] = true;
                        }
                    }
                }
                else if (data.Select_character == "Alan" && Check_Talk_PeopleList[2] && data.Decision == 1)
                {
                    if (m_Play_Save_Data.Game_Clear)
                        Check_Skip_Talk = false;
                }
            }
            else
            {
                data = null;
            }
        }

        m_UI.Closing.Next_Day_Button.SetActive(true);

        talkPeople_Count = 0;
        for (int i = 0; i < Check_Talk_PeopleList.Count; i++)
        {
            if (Check_Talk_PeopleList[i])
            {
                talkPeople_Count++;
            }
        }

        // The Next Day button is hidden while anyone is offered. The completed-game override below
        // can show it again.
        if (talkPeople_Count > 0)
            m_UI.Closing.Next_Day_Button.SetActive(false);
        else
            m_UI.Closing.Next_Day_Button.SetActive(true);

        if (Check_Skip_Talk && m_Play_Save_Data.Game_Clear)
            m_UI.Closing.Next_Day_Button.SetActive(true);
    }

    /// <summary>
    /// On clear, Ending looks for an ending row for the day and falls back to the closing scene. On
    /// failure it fades to a failure background chosen by Game_Over_Reason ("Peaple" uses ed_2,
    /// anything else ed_1), records collection id 8 or 7 in Game_ClearList once with a save, and
    /// wires the end button to Reset_Continue to retry the day. The button is enabled 0.5 s after
    /// its label fades in.
    /// </summary>
    private IEnumerator Check_Ending_Condition(bool check)
    {
        End_PlayIdx = "Start";
        m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
        m_UI.GameEnd.BG_Sprite.spriteName = "Dot";
        m_UI.GameEnd.End_Button.GetComponent<UIButton>().enabled = false;
        m_UI.GameEnd.End_Label.SetActive(false);
        m_UI.GameEnd.End_Button.SetActive(false);
        m_UI.GameEnd.TextLabel.gameObject.SetActive(false);

        if (check)
           this.Ending();
        else
        {
            m_UI.EnterPart.ResetToBeginning();
            yield return new WaitForSeconds(1f);

            if (Game_Over_Reason == "Peaple")
            {
                m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
                m_UI.GameEnd.BG_Sprite.spriteName = "ed_2";
                
                EventDelegate temp = new EventDelegate(this, "Reset_Continue");
                // Clearing onClick before adding keeps handlers from earlier end screens from
                // stacking on the same button.
                m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, temp);
                if (m_Play_Save_Data.Game_ClearList.IndexOf(8) == -1)
                {
                    m_Play_Save_Data.Game_ClearList.Add(8);
                    StartCoroutine(DataSave());
                }
            }
            else
            {
                m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
                m_UI.GameEnd.BG_Sprite.spriteName = "ed_1";

                EventDelegate temp = new EventDelegate(this, "Reset_Continue");
                m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, temp);

                if (m_Play_Save_Data.Game_ClearList.IndexOf(7) == -1)
                {
                    m_Play_Save_Data.Game_ClearList.Add(7);
                    StartCoroutine(DataSave());
                }
            }
            m_UI.GameEnd.gameObject.SetActive(true);
            m_UI.GameEnd.End_Label.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.GameEnd.End_Label.GetComponent<TweenPosition>().ResetToBeginning();
            m_UI.GameEnd.End_Label.SetActive(true);
            yield return new WaitForSeconds(.5f);
            m_UI.GameEnd.End_Button.GetComponent<UIButton>().enabled = true;
            m_UI.GameEnd.End_Button.SetActive(true);
        }
        yield return null;
    }

    public void Ending()
    {
        StartCoroutine(Ending_C());
    }
    /// <summary>
    /// Plays one ending line per call and advances End_PlayIdx. A row matches when its Day is the
    /// day just played, its Talk_idx equals End_PlayIdx, every Condition_enter key has its value
    /// and every Favor_enter group passes. The first passing row in table order wins. With no match
    /// the closing scene runs instead, so the first call with "Start" decides whether the day has
    /// an ending at all.
    /// </summary>
    public IEnumerator Ending_C()
    {   
        EndingData endingData = null;
        bool check = false;
        m_UI.GameEnd.Next_Button.SetActive(false);

        for (int i = 0; i < m_DataLoad.ending.dataArray.Length; i++)
        {
            check = false;

            endingData = m_DataLoad.ending.dataArray[i];
            if (endingData.Day == Stage_PlayIdx + 1 && endingData.Talk_idx == End_PlayIdx)
            {
                check = true;
                // Every listed key must match. One mismatch rejects the row.
                if (endingData.Condition_enter[0] != "-")
                {
                    for (int j = 0; j < endingData.Condition_enter.Length; j++)
                    {
                        if (m_Player_Stat.Find_Key(endingData.Condition_enter[j]) != endingData.Condition_enter_value[j])
                        {
                            check = false;
                            break;
                        }
                    }
                }

                // Each Favor_enter entry is a group of parallel slash lists: names, values and
                // comparison marks. A group passes only when all of its triples hold, and any
                // failing group rejects the row.
                if (endingData.Favor_enter[0] != "-")
                {
                    for (int j = 0; j < endingData.Favor_enter.Length; j++)
                    {
                        string[] keyList = endingData.Favor_enter[j].Split('/');
                        string[] keyList_Value = endingData.Favor_enter_value[j].Split('/');
                        string[] keyList_Value_Mark = endingData.Favor_enter_mark[j].Split('/');

                        bool check_favor = true;
                        for (int k = 0; k < keyList.Length; k++)
                        {
                            check_favor = true;
                            for (int l = 0; l < keyList.Length; l++)
                            {
                                int temp_favor = 0;
                                switch (keyList[l])
                                {
                                    case "Belle":
                                        temp_favor = m_Player_Stat.Favorlist.Belle;
                                        break;
                                    case "Supervisor":
                                        temp_favor = m_Player_Stat.Favorlist.Supervisor;
                                        break;
                                    case "Strength":
                                        temp_favor = m_Player_Stat.Favorlist.Strength;
                                        break;
                                    case "Strength_Official":
                                        temp_favor = m_Player_Stat.Favorlist.Strength_Official;
                                        break;
                                    case "Older_Beggar":
                                        temp_favor = m_Player_Stat.Favorlist.Older_Beggar;
                                        break;
                                    case "Neo":
                                        temp_favor = m_Player_Stat.Favorlist.Neo;
                                        break;
                                    case "Lora_Mom":
                                        temp_favor = m_Player_Stat.Favorlist.Lora_Mom;
                                        break;
                                }

                                // Compares current favor with the value. Names "Belle/Neo", values
                                // "1/0" and marks ">=/<" pass when Belle is at least 1 and Neo
                                // below 0. An unrecognised mark adds no limit, and an unrecognised
                                // name compares as 0.
                                switch (keyList_Value_Mark[l])
                                {
                                    case "<":
                                        if (temp_favor >= int.Parse(keyList_Value[l]))
                                            check_favor = false;
                                        break;
                                    case "<=":
                                        if (temp_favor > int.Parse(keyList_Value[l]))
                                            check_favor = false;
                                        break;
                                    case "=":
                                        if (temp_favor != int.Parse(keyList_Value[l]))
                                            check_favor = false;
                                        break;
                                    case ">":
                                        if (temp_favor <= int.Parse(keyList_Value[l]))
                                            check_favor = false;
                                        break;
                                    case ">=":
                                        if (temp_favor < int.Parse(keyList_Value[l]))
                                            check_favor = false;
                                        break;
                                }
                            }
                            if (check_favor)
                                break;
                        }
                        if (!check_favor)
                        {
                            check = false;
                        }
                    }
                }
            }

            if (check)
            {
                break;
            }

            endingData = null;
        }

        if (!check)
        {
            StartCoroutine(Result_Day_C());
        }
        else
        {
            m_UI.Ingame.SetActive(false);
            
            m_UI.GameEnd.gameObject.SetActive(true);

            // The fade plays only on the first line, so later lines change in place.
            if (End_PlayIdx == "Start")
            {
                m_UI.EnterPart.ResetToBeginning();
                yield return new WaitForSeconds(1f);
            }
            
            if (endingData != null)
            {
                // A row whose Talk_idx is "-" shows no text box.
                if (endingData.Talk_idx == "-")
                {
                    m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                }
                else
                {
                    switch (endingData.Position)
                    {
                        case "Left":
                            m_UI.GameEnd.LeftSide.atlas = FindAtlas(endingData.Character_atlas);
                            if (endingData.Character_spritename == "-")
                            {
                                m_UI.GameEnd.LeftSide.spriteName = "Dot";
                                m_UI.GameEnd.LeftSide.color = GeneralClass.HexToColor("FFFFFF01");
                                m_UI.GameEnd.LeftSide.MakePixelPerfect();
                            }
                            else
                            {
                                m_UI.GameEnd.LeftSide.spriteName = endingData.Character_spritename;
                                m_UI.GameEnd.LeftSide.color = GeneralClass.HexToColor("FFFFFFFF");
                                m_UI.GameEnd.LeftSide.MakePixelPerfect();
                            }
                            m_UI.GameEnd.CharacterName.text = Translate_Text(endingData.Character_name);
                            m_UI.GameEnd.CharacterName.transform.localPosition = new Vector3(-356, 101, 0);
                            if (!m_UI.GameEnd.LeftSide.gameObject.activeSelf && endingData.Character_spritename != "-")
                            {
                                m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                                yield return new WaitForSeconds(0.5f);
                                m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().from = 0f;
                                m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().to = 1f;
                                m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                                m_UI.GameEnd.LeftSide.gameObject.SetActive(true);
                                yield return new WaitForSeconds(1f);
                            }
                            m_UI.GameEnd.TextLabel.gameObject.SetActive(true);
                            m_UI.GameEnd.TextLabel.text = Translate_Text(endingData.Ko);
                            m_UI.GameEnd.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                            if (m_UI.GameEnd.RightSide.gameObject.activeSelf && m_UI.GameEnd.RightSide.spriteName != "Dot")
                            {
                                m_UI.GameEnd.RightSide.color = Color.gray;
                            }
                            // The background fade replays only when the sprite changes, and "-"
                            // hides the background.
                            m_UI.GameEnd.BG_Sprite.atlas = FindAtlas(endingData.Background_atlas);
                            if (endingData.Background_spritename != "-")
                            {
                                if (endingData.Background_spritename != m_UI.GameEnd.BG_Sprite.spriteName)
                                {
                                    m_UI.GameEnd.BG_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                                }
                                m_UI.GameEnd.BG_Sprite.spriteName = endingData.Background_spritename;
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(true);
                            }
                            else
                            {
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(false);
                            }
                            break;
                        case "Right":
                            m_UI.GameEnd.RightSide.atlas = FindAtlas(endingData.Character_atlas);
                            if (endingData.Character_spritename == "-")
                            {
                                m_UI.GameEnd.RightSide.spriteName = "Dot";
                                m_UI.GameEnd.RightSide.color = GeneralClass.HexToColor("FFFFFF01");
                                m_UI.GameEnd.RightSide.MakePixelPerfect();
                            }
                            else
                            {
                                m_UI.GameEnd.RightSide.spriteName = endingData.Character_spritename;
                                m_UI.GameEnd.RightSide.color = GeneralClass.HexToColor("FFFFFFFF");
                                m_UI.GameEnd.RightSide.MakePixelPerfect();
                            }
                            m_UI.GameEnd.CharacterName.text = Translate_Text(endingData.Character_name);
                            m_UI.GameEnd.CharacterName.transform.localPosition = new Vector3(286, 101, 0);
                            if (!m_UI.GameEnd.RightSide.gameObject.activeSelf && endingData.Character_spritename != "-")
                            {
                                m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                                yield return new WaitForSeconds(0.5f);
                                m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().from = 0f;
                                m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().to = 1f;
                                m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                                m_UI.GameEnd.RightSide.gameObject.SetActive(true);
                                yield return new WaitForSeconds(1f);
                            }
                            m_UI.GameEnd.TextLabel.gameObject.SetActive(true);
                            m_UI.GameEnd.TextLabel.text = Translate_Text(endingData.Ko);
                            m_UI.GameEnd.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                            if (m_UI.GameEnd.LeftSide.gameObject.activeSelf && m_UI.GameEnd.LeftSide.spriteName != "Dot")
                            {
                                m_UI.GameEnd.LeftSide.color = Color.gray;
                            }
                            m_UI.GameEnd.BG_Sprite.atlas = FindAtlas(endingData.Background_atlas);
                            if (endingData.Background_spritename != "-")
                            {
                                if (endingData.Background_spritename != m_UI.GameEnd.BG_Sprite.spriteName)
                                {
                                    m_UI.GameEnd.BG_Sprite.GetComponent<TweenAlpha>().ResetToBeginning();
                                }
                                m_UI.GameEnd.BG_Sprite.spriteName = endingData.Background_spritename;
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(true);
                            }
                            else
                            {
                                m_UI.GameEnd.BG_Sprite.gameObject.SetActive(false);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            m_Sound.Audio_Play_BG_String(endingData.Bg_play);
            Effect_Sound_Play(endingData.Sf_play);
            if (endingData.Event_spritename != "-")
            {
                if (endingData.Event_spritename != m_UI.GameEnd.Event_01.spriteName)
                {
                    m_UI.GameEnd.Event_01.atlas = FindAtlas(endingData.Event_atlas);
                    m_UI.GameEnd.Event_01.spriteName = endingData.Event_spritename;
                    m_UI.GameEnd.Event_01.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.GameEnd.Event_01.GetComponent<TweenPosition>().ResetToBeginning();
                }
                m_UI.GameEnd.Event_01.gameObject.SetActive(true);
            }
            else
            {
                m_UI.GameEnd.Event_01.gameObject.SetActive(false);
            }
            // The pointer advances before the Close action, so the following call finds the next
            // row.
            End_PlayIdx = endingData.Next_talk_idx;

            EventDelegate temp;
            switch (endingData.Close)
            {
                case "Right":
                    m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                    m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().from = 1f;
                    m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().to = 0f;
                    m_UI.GameEnd.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                    yield return new WaitForSeconds(1f);
                    m_UI.GameEnd.TypeWrite_Button.SetActive(true);
                    m_UI.GameEnd.RightSide.gameObject.SetActive(false);
                    break;

                case "Left":
                    m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                    m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().from = 1f;
                    m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().to = 0f;
                    m_UI.GameEnd.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                    yield return new WaitForSeconds(1f);
                    m_UI.GameEnd.TypeWrite_Button.SetActive(true);
                    m_UI.GameEnd.LeftSide.gameObject.SetActive(false);
                    break;

                // Finishing an ending marks the game completed, which unlocks skip buttons, the
                // Infinity button and the Tutorial 76 start in Reset_All_C. It also records
                // Ending_idx once in the collection and wires the end button to Reset_All. The
                // flag is set in memory here, and Reset_All_C saves it.
                case "Finish":
                    m_Game_State = Game_State.End;
                    m_UI.GameEnd.TextLabel.gameObject.SetActive(false);
                    m_UI.GameEnd.RightSide.gameObject.SetActive(false);
                    m_UI.GameEnd.LeftSide.gameObject.SetActive(false);
                    m_UI.GameEnd.TypeWrite_Button.SetActive(false);
                    m_UI.GameEnd.End_Label.GetComponent<UILabel>().text = "End";
                    m_UI.GameEnd.End_Label.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.GameEnd.End_Label.GetComponent<TweenPosition>().ResetToBeginning();
                    m_UI.GameEnd.End_Label.SetActive(true);
                    yield return new WaitForSeconds(.5f);
                    temp = new EventDelegate(this, "Reset_All");
                    m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                    EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, temp);
                    m_UI.GameEnd.End_Button.GetComponent<UIButton>().enabled = true;
                    m_UI.GameEnd.End_Button.SetActive(true);
                    m_Play_Save_Data.Game_Clear = true;
                    m_UI.Infinity_Play_Button.SetActive(true);
                    End_Reset = true;
                    if (m_Play_Save_Data.Game_ClearList.IndexOf(endingData.Ending_idx) == -1)
                    {
                        m_Play_Save_Data.Game_ClearList.Add(endingData.Ending_idx);
                    }
                    break;

                // Event-only endings close the panels and go straight to Next_Day without the
                // closing talk scene.
                case "Finish_Event":
                    m_UI.Result_Day.gameObject.SetActive(false);
                    m_UI.GameEnd.gameObject.SetActive(false);
                    Next_Day();
                    yield break;

                default:
                    m_UI.GameEnd.TypeWrite_Button.SetActive(true);
                    break;
            }
            yield return null;
        }
    }

    // Talk_People OnClick Event
    public void Result_Day_Talk(string select_Character_Name)
    {
        // Starts one character's closing talk from its "Start" row. It decrements the
        // remaining-talk count and disables that character's button and greys its portrait, so the
        // same character cannot be picked twice. Names outside the three still decrement the
        // count.
        Closing_PlayIdx = "Start";
        talkPeople_Count--;

        m_UI.Closing.Tutorial.SetActive(false);
        switch (select_Character_Name)
        {
            case "Brian":
                talkPeople = "Brian";
                m_UI.Closing.ButtonList[0].SetActive(false);
                m_UI.Closing.SpriteList[0].color = Color.gray;
                break;
            case "Belle":
                talkPeople = "Belle";
                m_UI.Closing.ButtonList[1].SetActive(false);
                m_UI.Closing.SpriteList[1].color = Color.gray;
                break;
            case "Alan":
                talkPeople = "Alan";
                m_UI.Closing.ButtonList[2].SetActive(false);
                m_UI.Closing.SpriteList[2].color = Color.gray;
                break;
        }

        m_UI.Closing.TextLabel.gameObject.SetActive(false);

        Next_Result_Day_Talk();
    }

    // Stage_People Closing
    public void Next_Result_Day_Talk()
    {
        StartCoroutine(Next_Result_Day_Talk_C());
    }
    /// <summary>
    /// Shows the next closing row for the day whose Talk_idx is Closing_PlayIdx, whose
    /// Select_character is the chosen speaker and whose entry condition holds, taking the first
    /// match. A Start row clears both portraits first. The rest mirrors the opening. Finish ends
    /// the talk and offers Next Day once everyone offered has been heard, or after the game has
    /// been completed.
    /// </summary>
    private IEnumerator Next_Result_Day_Talk_C()
    {
        Scenario_CloseData data = null;
        Close_Decision_Switch = false;
        m_UI.Closing.Day_Closing_Talk.SetActive(true);
        m_UI.Closing.Next_Closing_Button.SetActive(false);
        m_UI.Closing.Next_Day_Button.SetActive(false);

        for (int i = 0; i < m_DataLoad.scenario_Close.dataArray.Length; i++)
        {
            data = m_DataLoad.scenario_Close.dataArray[i];

            // data is cleared whenever a row fails, so after the loop it is non-null only when a
            // break occurred.
            if (data.Day == Stage_PlayIdx + 1 && data.Talk_idx == Closing_PlayIdx && data.Select_character == talkPeople)
            {
                if (data.Condition_enter == "-")
                    break;
                else
                {
                    if (m_Player_Stat.Find_Key(data.Condition_enter) == data.Condition_enter_value)
                    {
                        break;
                    }
                    data = null;
                }
            }
            else
            {
                data = null;
            }
        }


        if (data == null)
        {
            yield break;
        }

        if (data.Talk_idx == "Start")
        {
            m_UI.Closing.LeftSide.gameObject.SetActive(false);
            m_UI.Closing.RightSide.gameObject.SetActive(false);
        }
        switch (data.Position)
        {
            case "Left":
                m_UI.Closing.LeftSide.atlas = FindAtlas(data.Character_atlas);
                if (data.Character_spritename == "-")
                {
                    m_UI.Closing.LeftSide.spriteName = "Dot";
                    m_UI.Closing.LeftSide.color = GeneralClass.HexToColor("FFFFFF01");
                    m_UI.Closing.LeftSide.MakePixelPerfect();
                }
                else
                {
                    m_UI.Closing.LeftSide.spriteName = data.Character_spritename;
                    m_UI.Closing.LeftSide.color = GeneralClass.HexToColor("FFFFFFFF");
                    m_UI.Closing.LeftSide.MakePixelPerfect();
                }
                m_UI.Closing.CharacterName.text = Translate_Text(data.Character_name);
                m_UI.Closing.CharacterName.transform.localPosition = new Vector3(-356, 101, 0);
                if (!m_UI.Closing.LeftSide.gameObject.activeSelf && data.Character_spritename != "-")
                {
                    m_UI.Closing.TextLabel.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.5f);
                    m_UI.Closing.LeftSide.GetComponent<TweenAlpha>().from = 0f;
                    m_UI.Closing.LeftSide.GetComponent<TweenAlpha>().to = 1f;
                    m_UI.Closing.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Closing.LeftSide.gameObject.SetActive(true);
                    yield return new WaitForSeconds(1f);
                }
                m_UI.Closing.TextLabel.gameObject.SetActive(true);
                m_UI.Closing.TextLabel.text = Translate_Text(data.Ko);
                m_UI.Closing.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                if (m_UI.Closing.RightSide.gameObject.activeSelf)
                {
                    m_UI.Closing.RightSide.color = Color.gray;
                }
                break;
            case "Right":
                m_UI.Closing.RightSide.atlas = FindAtlas(data.Character_atlas);
                if (data.Character_spritename == "-")
                {
                    m_UI.Closing.RightSide.spriteName = "Dot";
                    m_UI.Closing.RightSide.color = GeneralClass.HexToColor("FFFFFF01");
                    m_UI.Closing.RightSide.MakePixelPerfect();
                }
                else
                {
                    m_UI.Closing.RightSide.spriteName = data.Character_spritename;
                    m_UI.Closing.RightSide.color = GeneralClass.HexToColor("FFFFFFFF");
                    m_UI.Closing.RightSide.MakePixelPerfect();
                }
                m_UI.Closing.CharacterName.text = Translate_Text(data.Character_name);
                m_UI.Closing.CharacterName.transform.localPosition = new Vector3(286, 101, 0);
                if (!m_UI.Closing.RightSide.gameObject.activeSelf && data.Character_spritename != "-")
                {
                    m_UI.Closing.TextLabel.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.5f);
                    m_UI.Closing.RightSide.GetComponent<TweenAlpha>().from = 0f;
                    m_UI.Closing.RightSide.GetComponent<TweenAlpha>().to = 1f;
                    m_UI.Closing.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                    m_UI.Closing.RightSide.gameObject.SetActive(true);
                    yield return new WaitForSeconds(1f);
                }
                m_UI.Closing.TextLabel.gameObject.SetActive(true);
                m_UI.Closing.TextLabel.text = Translate_Text(data.Ko);
                m_UI.Closing.TextLabel.GetComponent<TypewriterEffect>().ResetToBeginning();
                if (m_UI.Closing.LeftSide.gameObject.activeSelf)
                {
                    m_UI.Closing.LeftSide.color = Color.gray;
                }
                break;
            case "Event_00":
                m_UI.Closing.EventList[0].GetComponent<TweenPosition>().ResetToBeginning();
                // Closing event cards are filled through child lookups, so the event prefab's
                // first UISprite and first UILabel receive the image and line.
                m_UI.Closing.EventList[0].GetComponentInChildren<UISprite>().spriteName = data.Character_spritename;
                m_UI.Closing.EventList[0].GetComponentInChildren<UILabel>().text = Translate_Text(data.Ko);
                m_UI.Closing.EventList[0].SetActive(true);
                break;
            case "Event_01":
                m_UI.Closing.EventList[1].GetComponent<TweenPosition>().ResetToBeginning();
                m_UI.Closing.EventList[1].SetActive(true);
                break;
        }
        Effect_Sound_Play(data.Sf_play);

        Closing_PlayIdx = data.Next_talk_idx;

        // The button loops take their length from the opening panel's list, so the two panels need
        // decision lists of the same length.
        if (data.Decision == 1)
        {
            Close_Decision_Switch = true;
            temp_close_Data = data;
            for (int i = 0; i < m_UI.Openning.Decision_ButtonList.Length; i++)
            {
                m_UI.Closing.Decision_ButtonList[i].SetActive(false);
            }
            for (int i = 0; i < data.Answer.Length; i++)
            {
                m_UI.Closing.Decision_ButtonList[i].SetActive(true);
                m_UI.Closing.Decision_UILabelList[i].text = Translate_Text(data.Answer[i]);
            }
        }
        else
        {
            for (int i = 0; i < m_UI.Openning.Decision_ButtonList.Length; i++)
            {
                m_UI.Closing.Decision_ButtonList[i].SetActive(false);
            }
        }

        switch (data.Close)
        {
            case "Right":
                m_UI.Closing.TextLabel.gameObject.SetActive(false);
                m_UI.Closing.RightSide.GetComponent<TweenAlpha>().from = 1f;
                m_UI.Closing.RightSide.GetComponent<TweenAlpha>().to = 0f;
                m_UI.Closing.RightSide.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Closing.TypeWrite_Button.SetActive(false);
                yield return new WaitForSeconds(1f);
                m_UI.Closing.TypeWrite_Button.SetActive(true);
                m_UI.Closing.RightSide.gameObject.SetActive(false);
                break;

            case "Left":
                m_UI.Closing.TextLabel.gameObject.SetActive(false);
                m_UI.Closing.LeftSide.GetComponent<TweenAlpha>().from = 1f;
                m_UI.Closing.LeftSide.GetComponent<TweenAlpha>().to = 0f;
                m_UI.Closing.LeftSide.GetComponent<TweenAlpha>().ResetToBeginning();
                m_UI.Closing.TypeWrite_Button.SetActive(false);
                yield return new WaitForSeconds(1f);
                m_UI.Closing.TypeWrite_Button.SetActive(true);
                m_UI.Closing.LeftSide.gameObject.SetActive(false);
                break;

            case "Event_00":
                m_UI.Closing.EventList[0].SetActive(false);
                m_UI.Closing.TypeWrite_Button.SetActive(true);
                break;

            case "Event_01":
                m_UI.Closing.EventList[1].SetActive(false);
                m_UI.Closing.TypeWrite_Button.SetActive(true);
                break;

            // Finish hides the talk box. Next Day appears once no characters remain to talk to, or
            // at once on a completed save.
            case "Finish":
                m_UI.Closing.Day_Closing_Talk.SetActive(false);
                m_UI.Closing.TypeWrite_Button.SetActive(false);
                if (talkPeople_Count <= 0)
                    m_UI.Closing.Next_Day_Button.SetActive(true);
                if (m_Play_Save_Data.Game_Clear)
                {
                    m_UI.Closing.Next_Day_Button.SetActive(true);
                }
                break;
            default:
                m_UI.Closing.TypeWrite_Button.SetActive(true);
                break;
        }
        yield return null;
    }

    /// <summary>
    /// Opens the closing choice panel only while a closing decision row is pending.
    /// </summary>
    public void Result_Decision_Set()
    {
        if (Close_Decision_Switch)
            m_UI.Closing.Decision.SetActive(true);
    }

    /// <summary>
    /// Applies the same key and favor rules as Open_Day_Choice to the pending closing decision. The
    /// talk then continues at the row's Next_talk_idx, which is already in Closing_PlayIdx.
    /// </summary>
    public void Result_Day_Choice(int i)
    {
        for (int j = 0; j < temp_close_Data.Decision_con_out.Length; j++)
        {
            m_Player_Stat.Delete_Key(new Key(temp_close_Data.Decision_con_out[j], temp_close_Data.Decision_con_out_value[j]));
        }
        m_Player_Stat.Set_Key(temp_close_Data.Decision_con_out[i], temp_close_Data.Decision_con_out_value[i]);

        if (temp_close_Data.Favor[0] != "-")
        {
            string[] keyList = temp_close_Data.Favor[i].Split('/');
            string[] keyList_Value = temp_close_Data.Favor_value[i].Split('/');
            for (int j = 0; j < keyList.Length; j++)
            {
                switch (keyList[j])
                {
                    case "Belle":
                        m_Player_Stat.Favorlist.Belle += int.Parse(keyList_Value[j]);
                        break;
                    case "Supervisor":
                        m_Player_Stat.Favorlist.Supervisor += int.Parse(keyList_Value[j]);
                        break;
                    case "Strength":
                        m_Player_Stat.Favorlist.Strength += int.Parse(keyList_Value[j]);
                        break;
                    case "Strength_Official":
                        m_Player_Stat.Favorlist.Strength_Official += int.Parse(keyList_Value[j]);
                        break;
                    case "Older_Beggar":
                        m_Player_Stat.Favorlist.Older_Beggar += int.Parse(keyList_Value[j]);
                        break;
                    case "Neo":
                        m_Player_Stat.Favorlist.Neo += int.Parse(keyList_Value[j]);
                        break;
                    case "Lora_Mom":
                        m_Player_Stat.Favorlist.Lora_Mom += int.Parse(keyList_Value[j]);
                        break;
                }
            }
        }

        m_UI.Closing.Decision.SetActive(false);
        Close_Decision_Switch = false;
        Next_Result_Day_Talk();
    }

    /// <summary>
    /// Returns to the day title for m_Player_Stat.Day, which Game_Over_Effect advanced on clear. It
    /// also sets Stage_PlayIdx so the next opening reads that day's rows.
    /// </summary>
    public void Next_Day()
    {
        m_Game_State = Game_State.Menu;
        m_UI.Closing.Day_Closing_Talk.SetActive(false);
        m_UI.Closing.TypeWrite_Button.SetActive(false);
        m_UI.Closing.gameObject.SetActive(false);
        Stage_PlayIdx = m_Player_Stat.Day;
        m_UI.Title.m_label.text = "DAY " + (Stage_PlayIdx + 1);
        m_UI.Title.m_label.GetComponent<TweenAlpha>().ResetToBeginning();
        m_UI.Title.m_label.GetComponent<TweenPosition>().ResetToBeginning();
        m_UI.Title.gameObject.SetActive(true);
    }

    /// <summary>
    /// The arrow buttons are shared by both book views, and this sends them to the view opened
    /// last.
    /// </summary>
    public void Page_Arrow(string pageView)
    {
        if (check_Page == "Book")
        {
            Info_BookPage_Open(pageView);
        }
        else
        {
            Info_BookPage_Fly_Open(pageView);
        }
    }

    /// <summary>
    /// Shows the zombie book two entries per spread, in Play or Menu state. Normal mode lists the
    /// day's Bookinfo, and Infinity lists every zombie_Book row by Idx. BookPage_Idx moves by 2 and
    /// is the left entry, and the right page shows only when a next entry exists. With 5 entries
    /// the spreads are 0–1, 2–3 and then 4 alone.
    /// </summary>
    public void Info_BookPage_Open(string pageView)
    {
        if (m_Game_State == Game_State.Play || m_Game_State == Game_State.Menu)
        {
            check_Page = "Book";
            Effect_Sound_Play(string.Empty, 1);

            Info_DayData m_Data = m_DataLoad.info_Day.dataArray[Stage_PlayIdx];
            int[] book_List = m_Data.Bookinfo;
            if (m_Game_Mode == Game_Mode.Infinity)
            {
                book_List = new int[m_DataLoad.zombie_Book.dataArray.Length];
                for (int i = 0; i < m_DataLoad.zombie_Book.dataArray.Length; i++)
                {
                    book_List[i] = m_DataLoad.zombie_Book.dataArray[i].Idx;
                }
            }

            switch (pageView)
            {
                case "Left":
                    if (BookPage_Idx > 0)
                    {
                        BookPage_Idx -= 2;
                    }
                    break;
                case "Right":
                    if (BookPage_Idx + 2 < book_List.Length)
                    {
                        BookPage_Idx += 2;
                    }
                    break;
            }

            if (BookPage_Idx - 2 >= 0)
            {
                m_UI.Book.LeftButton.SetActive(true);
            }
            else
            {
                m_UI.Book.LeftButton.SetActive(false);
            }

            if (BookPage_Idx + 2 < book_List.Length)
            {
                m_UI.Book.RightButton.SetActive(true);
            }
            else
            {
                m_UI.Book.RightButton.SetActive(false);
            }

            if (BookPage_Idx + 1 < book_List.Length)
            {
                m_UI.Book.ReplaceSkel(m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx]].Atlasname, m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx]].Spritename, 0);
                m_UI.Book.Description.text = Translate_Text(m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx]].Description);

                m_UI.Book.ReplaceSkel(m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx + 1]].Atlasname, m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx + 1]].Spritename, 1);
                m_UI.Book.Description_02.text = Translate_Text(m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx + 1]].Description);
                m_UI.Book.m_Skel_02.gameObject.SetActive(true);
                m_UI.Book.Description_02.gameObject.SetActive(true);
            }
            else
            {
                m_UI.Book.ReplaceSkel(m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx]].Atlasname, m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx]].Spritename, 0);
                m_UI.Book.Description.text = Translate_Text(m_DataLoad.zombie_Book.dataArray[book_List[BookPage_Idx]].Description);
                m_UI.Book.m_Skel_02.gameObject.SetActive(false);
                m_UI.Book.Description_02.gameObject.SetActive(false);
            }
            m_UI.Book.Info_Fly.SetActive(false);
            m_UI.Book.Info_Zombie.SetActive(true);
            m_UI.Book.Info_Fly_Button.SetActive(true);
            m_UI.Book.Info_Zombie_Button.SetActive(false);
            m_UI.Book.gameObject.SetActive(true);
            // The book and the newspaper panel close each other, so only one overlay shows at a
            // time.
            Info_NewsPage_Close();
        }
    }

    public void Info_BookPage_Close()
    {
        m_UI.Book.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows hint cards in pages of eight using the same scheme. Normal mode lists the day's
    /// Bookhint_idx, and Infinity mode lists the stage's Hint_IdxList. With 10 hints, page 0 fills
    /// slots 0–7, and page 8 fills slots 0–1 and hides the other six.
    /// </summary>
    public void Info_BookPage_Fly_Open(string pageView)
    {
        if (m_Game_State == Game_State.Play || m_Game_State == Game_State.Menu)
        {
            check_Page = "Fly";
            Effect_Sound_Play(string.Empty, 1);

            Info_DayData m_Data = m_DataLoad.info_Day.dataArray[Stage_PlayIdx];
            int[] book_List = m_Data.Bookhint_idx;
            if (m_Game_Mode == Game_Mode.Infinity)
            {
                book_List = new int[Hint_IdxList.Count];
                for (int i = 0; i < Hint_IdxList.Count; i++)
                {
                    book_List[i] = Hint_IdxList[i];
                }
            }

            switch (pageView)
            {
                case "Left":
                    if (BookPage_Fly_Idx > 0)
                    {
                        BookPage_Fly_Idx -= 8;
                    }
                    break;
                case "Right":
                    if (BookPage_Fly_Idx + 8 < book_List.Length)
                    {
                        BookPage_Fly_Idx += 8;
                    }
                    break;
            }

            if (BookPage_Fly_Idx - 8 >= 0)
            {
                m_UI.Book.LeftButton.SetActive(true);
            }
            else
            {
                m_UI.Book.LeftButton.SetActive(false);
            }

            if (BookPage_Fly_Idx + 8 < book_List.Length)
            {
                m_UI.Book.RightButton.SetActive(true);
            }
            else
            {
                m_UI.Book.RightButton.SetActive(false);
            }

            for (int i = 0; i < 8; i++)
            {
                if (i + BookPage_Fly_Idx < book_List.Length)
                {
                    m_UI.Book.Info_Fly_SpriteList[i].atlas = FindAtlas(m_DataLoad.hint.dataArray[book_List[i + BookPage_Fly_Idx]].Stack_atlas);
                    m_UI.Book.Info_Fly_SpriteList[i].spriteName = m_DataLoad.hint.dataArray[book_List[i + BookPage_Fly_Idx]].Stack_sprite;
                    m_UI.Book.Info_Fly_LabelList[i].text = Text_Color(Translate_Text(m_DataLoad.hint.dataArray[book_List[i + BookPage_Fly_Idx]].Stack_info));
                    m_UI.Book.Info_Fly_SpriteList[i].gameObject.SetActive(true);
                }
                else
                {
                    m_UI.Book.Info_Fly_SpriteList[i].gameObject.SetActive(false);
                }
            }

            m_UI.Book.Info_Fly.SetActive(true);
            m_UI.Book.Info_Zombie.SetActive(false);
            m_UI.Book.Info_Fly_Button.SetActive(false);
            m_UI.Book.Info_Zombie_Button.SetActive(true);
            m_UI.Book.gameObject.SetActive(true);
            Info_NewsPage_Close();
        }
    }

    /// <summary>
    /// Enables the newspaper for every day from 0 through the current day whose paper text id is
    /// non-zero, then repacks the grid. Items are looked up by Paper_idx, which matches their
    /// position because DataLoad builds one item per hint row in order. Nothing here hides an item.
    /// </summary>
    public void Info_NewsPage_Open()
    {
        if (m_Game_State == Game_State.Play || m_Game_State == Game_State.Menu)
        {
            Effect_Sound_Play(string.Empty, 2);
            for (int i = 0; i < m_Player_Stat.Day + 1; i++)
            {
                if (m_DataLoad.info_Day.dataArray[i].Paper_idx != -1)
                {
                    if (m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[i].Paper_idx].Paper != 0)
                    {
                        Info_NewsList[m_DataLoad.info_Day.dataArray[i].Paper_idx].gameObject.SetActive(true);
                    }
                }
            }
            m_UI.Info_News_Grid.GetComponent<UIGrid>().Reposition();
            m_UI.Info_News.SetActive(true);
            Info_BookPage_Close();
        }
    }

    public void Info_NewsPage_Close()
    {
        m_UI.Info_News.SetActive(false);
    }

    /// <summary>
    /// Saves the current state in temp_State and enters Option state, which blocks book and news
    /// pages until the page closes. In Normal mode, opening from Menu shows language and all three
    /// save buttons, while opening during Play hides the first and shifts the other two left.
    /// Infinity shows only the third button, centred. Select_Language refreshes checkboxes, sound
    /// labels and texts.
    /// </summary>
    public void Option_Page_Open()
    {
        if (m_Game_State == Game_State.Play || m_Game_State == Game_State.Menu)
        {
            temp_State = m_Game_State;
            m_Game_State = Game_State.Option;

            if (m_Game_Mode == Game_Mode.Normal)
            {
                if (temp_State == Game_State.Menu)
                {
                    m_UI.Ingame_Tutorial.Language.SetActive(true);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[0].SetActive(true);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[1].SetActive(true);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[2].SetActive(true);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[1].transform.localPosition = new Vector3(175, 84, 0);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[2].transform.localPosition = new Vector3(345, 84, 0);
                }
                else
                {
                    m_UI.Ingame_Tutorial.Language.SetActive(false);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[0].SetActive(false);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[1].SetActive(true);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[2].SetActive(true);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[1].transform.localPosition = new Vector3(96, 84, 0);
                    m_UI.Ingame_Tutorial.Option_SaveButtonList[2].transform.localPosition = new Vector3(266, 84, 0);
                }
            }
            else if(m_Game_Mode == Game_Mode.Infinity)
            {
                m_UI.Ingame_Tutorial.Option_SaveButtonList[0].SetActive(false);
                m_UI.Ingame_Tutorial.Option_SaveButtonList[1].SetActive(false);
                m_UI.Ingame_Tutorial.Option_SaveButtonList[2].SetActive(true);
                m_UI.Ingame_Tutorial.Option_SaveButtonList[2].transform.localPosition = new Vector3(5.5f, 84, 0);
            }

            Select_Language(m_Play_Save_Data.Language);
            m_UI.Ingame_Tutorial.Option_Page.SetActive(true);
        }
    }

    /// <summary>
    /// Saves settings and returns to the state saved on open, which resumes the clock if the page
    /// was opened during Play.
    /// </summary>
    public void Option_Page_Close()
    {
        m_UI.Ingame_Tutorial.Option_Page.SetActive(false);
        StartCoroutine(DataSave());
        m_Game_State = temp_State;
    }

    /// <summary>
    /// "BG" and "SF" toggle music or effect volume between 0 and 1 along with the saved flag and
    /// labels. "open" reapplies both saved flags without changing them, and Select_Language uses
    /// it.
    /// </summary>
    public void Option_Sound_Set(string specify)
    {
        switch (specify)
        {
            case "BG":
                if (!m_Play_Save_Data.Sound_BG)
                {
                    m_Sound.m_Audio_BG_Player.volume = 1;
                    m_Play_Save_Data.Sound_BG = true;
                    m_UI.Ingame_Tutorial.BG_Label.text = Translate_Text(19);
                    m_UI.Ingame_Tutorial.BG_Sprite[0].spriteName = "Op_Bgm_3";
                    m_UI.Ingame_Tutorial.BG_Sprite[1].color = Color.white;
                }
                else
                {
                    m_Sound.m_Audio_BG_Player.volume = 0;
                    m_Play_Save_Data.Sound_BG = false;
                    m_UI.Ingame_Tutorial.BG_Label.text = Translate_Text(20);
                    m_UI.Ingame_Tutorial.BG_Sprite[0].spriteName = "Op_Bgm_Off_1";
                    m_UI.Ingame_Tutorial.BG_Sprite[1].color = Color.gray;
                }
                break;
            case "SF":
                if (!m_Play_Save_Data.Sound_SF)
                {
                    m_Sound.m_Audio_Effect_Player.volume = 1;
                    m_Play_Save_Data.Sound_SF = true;
                    m_UI.Ingame_Tutorial.SF_Label.text = Translate_Text(21);
                    m_UI.Ingame_Tutorial.SF_Sprite[0].spriteName = "Op_Bgm_4";
                    m_UI.Ingame_Tutorial.SF_Sprite[1].color = Color.white;
                }
                else
                {
                    m_Sound.m_Audio_Effect_Player.volume = 0;
                    m_Play_Save_Data.Sound_SF = false;
                    m_UI.Ingame_Tutorial.SF_Label.text = Translate_Text(22);
                    m_UI.Ingame_Tutorial.SF_Sprite[0].spriteName = "Op_Bgm_Off_2";
                    m_UI.Ingame_Tutorial.SF_Sprite[1].color = Color.gray;
                }
                break;
            case "open":
                if (m_Play_Save_Data.Sound_BG)
                {
                    m_Sound.m_Audio_BG_Player.volume = 1;
                    m_Play_Save_Data.Sound_BG = true;
                    m_UI.Ingame_Tutorial.BG_Label.text = Translate_Text(19);
                    m_UI.Ingame_Tutorial.BG_Sprite[0].spriteName = "Op_Bgm_3";
                    m_UI.Ingame_Tutorial.BG_Sprite[1].color = Color.white;
                }
                else
                {
                    m_Sound.m_Audio_BG_Player.volume = 0;
                    m_Play_Save_Data.Sound_BG = false;
                    m_UI.Ingame_Tutorial.BG_Label.text = Translate_Text(20);
                    m_UI.Ingame_Tutorial.BG_Sprite[0].spriteName = "Op_Bgm_Off_1";
                    m_UI.Ingame_Tutorial.BG_Sprite[1].color = Color.gray;
                }
                if (m_Play_Save_Data.Sound_SF)
                {
                    m_Sound.m_Audio_Effect_Player.volume = 1;
                    m_Play_Save_Data.Sound_SF = true;
                    m_UI.Ingame_Tutorial.SF_Label.text = Translate_Text(21);
                    m_UI.Ingame_Tutorial.SF_Sprite[0].spriteName = "Op_Bgm_4";
                    m_UI.Ingame_Tutorial.SF_Sprite[1].color = Color.white;
                }
                else
                {
                    m_Sound.m_Audio_Effect_Player.volume = 0;
                    m_Play_Save_Data.Sound_SF = false;
                    m_UI.Ingame_Tutorial.SF_Label.text = Translate_Text(22);
                    m_UI.Ingame_Tutorial.SF_Sprite[0].spriteName = "Op_Bgm_Off_2";
                    m_UI.Ingame_Tutorial.SF_Sprite[1].color = Color.gray;
                }
                break;
        }
    }

    public void Reset_All()
    {
        if (!check_Reset)
            StartCoroutine(Reset_All_C());
    }

    /// <summary>
    /// Reloading scene 0 rebuilds this controller from Awake, which also discards Infinity mode
    /// state.
    /// </summary>
    public void Restart_In_Option()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Starts a fresh campaign after an ending. Live stats return to day 0, and slot 0 gets a new
    /// Day -1 record. save_New_Game is the object held in the list, so setting its Tutorial to 76
    /// after the assignment still reaches the save. On a completed game that start skips both
    /// in-game tutorials. check_Reset blocks overlapping runs.
    /// </summary>
    private IEnumerator Reset_All_C()
    {
        check_Reset = true;
        m_Player_Stat = new Player_Stat(0, 0, 10, 0, m_Play_Save_Data.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { });
        Player_Stat save_New_Game = new Player_Stat(0, -1, 10, 0, m_Play_Save_Data.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { });
        m_Play_Save_Data.Play_DataList[0] = save_New_Game;
        Select_Language(m_Play_Save_Data.Language);
        if (m_Play_Save_Data.Game_Clear)
        {
            save_New_Game.Tutorial = 76;
        }
        StartCoroutine(DataSave());
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);
        PageInit();
        m_Game_State = Game_State.Menu;
        check_Reset = false;
    }

    /// <summary>
    /// Retries the current day after a failure. A state other than Menu is required, which guards
    /// double clicks. People come back from Temp_Left_People, and the day is rebuilt straight to
    /// the confirm screen without the opening dialogue.
    /// </summary>
    public void Reset_Continue()
    {
        if (m_Game_State != Game_State.Menu)
        {
            m_Game_State = Game_State.Menu;

            m_UI.Result_Day.gameObject.SetActive(false);

            m_Sound.Audio_Play_BG(1);

            m_UI.Closing.gameObject.SetActive(false);
            m_UI.Ingame_Tutorial.Option_Page.SetActive(false);
            Stage_PlayIdx = m_Player_Stat.Day;
            m_Player_Stat.People = Temp_Left_People;
            Stage_Init();
            StartCoroutine(Stage_Wait());
        }
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void UI_Data_Show()
    {
        if (m_Game_Mode == Game_Mode.Normal)
        {
            m_UI.Day_Label.text = "Day\n" + (m_Player_Stat.Day + 1);
            m_UI.People_Label.text = m_Player_Stat.People + "";
            // The reputation slider is (Reputation + 5) * 0.1, so 0 shows 0.5, 5 shows 1.0 and -5
            // shows 0.
            m_UI.Nature_Slider.value = (m_Player_Stat.Reputation + 5) * 0.1f;
        }
        else if (m_Game_Mode == Game_Mode.Infinity)
        {
            m_UI.Day_Label.text = "Day\n" + (Infinity_Stage_PlayIdx + 1);
            m_UI.People_Label.text = m_Player_Stat.People + "";
            m_UI.Nature_Slider.value = (m_Player_Stat.Reputation + 5) * 0.1f;
        }
    }

    /// <summary>
    /// Returns the first loaded atlas whose GameObject name matches, or null when none does, which
    /// leaves the sprite without an atlas.
    /// </summary>
    public UIAtlas FindAtlas(string name)
    {
        for (int i = 0; i < m_DataLoad.AtlasList.Length; i++)
        {
            if (name == m_DataLoad.AtlasList[i].name)
                return m_DataLoad.AtlasList[i].GetComponent<UIAtlas>();
        }
        return null;
    }

    /// <summary>
    /// Wraps text in the label markup for black, "[000000]" … "[-]", after turning the
    /// two-character sequence backslash-n from the tables into a real newline.
    /// </summary>
    public string Text_Color(string text)
    {
        return "[000000]" + text.Replace("\\n", "\n") + "[-]";
    }

    /// <summary>
    /// Static linear search of the loaded skeleton assets by name. It returns null when nothing
    /// matches.
    /// </summary>
    public static SkeletonDataAsset FindSkel(string name)
    {
        for (int i = 0; i < GameManager_DataLoad.SpineSkeletonAnimList.Length; i++)
        {
            if (GameManager_DataLoad.SpineSkeletonAnimList[i].name == name)
                return GameManager_DataLoad.SpineSkeletonAnimList[i];
        }

        return null;
    }

    /// <summary>
    /// Runs once from Awake. Game_Set must come first because it loads UIList and AtlasList, which
    /// the instantiations below and FindAtlas need. It then builds three question buttons, one
    /// hidden news item per hint row and twelve Infinity hint icons.
    /// </summary>
    private void DataLoad()
    {
        Game_Set();

        //Quest_List
        for (int j = 0; j < 3; j++)
        {
            GameObject Quest = Instantiate(m_DataLoad.UIList[0], Vector3.zero, Quaternion.identity) as GameObject;
            Quest.transform.parent = m_UI.Quest_Grid;
            Quest.transform.localScale = new Vector3(1, 1, 1);
            QuestList.Add(Quest);
        }
        // Each question button gets its own numbered sprite so the three slots look different.
        QuestList[0].GetComponentInChildren<UISprite>().spriteName = "Ui_Q_1";
        QuestList[1].GetComponentInChildren<UISprite>().spriteName = "Ui_Q_2";
        QuestList[2].GetComponentInChildren<UISprite>().spriteName = "Ui_Q_3";

        m_UI.Quest_Grid.gameObject.GetComponent<UIGrid>().Reposition();

        for (int i = 0; i < m_DataLoad.hint.dataArray.Length; i++)
        {
            Info_HintData data = m_DataLoad.hint.dataArray[i];
            GameObject Info_News = Instantiate(m_DataLoad.UIList[1], Vector3.zero, Quaternion.identity) as GameObject;
            Info_News.transform.parent = m_UI.Info_News_Grid;
            Info_News.transform.localScale = new Vector3(1, 1, 1);
            Info_News.SetActive(false);
            Info_News.GetComponent<Controller_News>().Main.atlas = FindAtlas(data.Paper_atlas);
            Info_News.GetComponent<Controller_News>().Main.spriteName = data.Paper_sprite;
            Info_News.GetComponent<Controller_News>().Main.MakePixelPerfect();
            Info_News.GetComponent<Controller_News>().m_Label.text = Translate_Text(data.Paper);
            Info_NewsList.Add(Info_News.GetComponent<Controller_News>());
        }

        m_UI.Info_News_Grid.gameObject.GetComponent<UIGrid>().Reposition();

        for (int i=0;i<12;i++)
        {
            GameObject InfoIcon = Instantiate(m_DataLoad.UIList[4], Vector3.zero, Quaternion.identity) as GameObject;
            InfoIcon.transform.parent = m_UI.Confirm.Infinity_InfoIcon_Parent;
            InfoIcon.transform.localScale = new Vector3(1, 1, 1);
            InfoIcon.SetActive(false);
            Infinity_Info.Add(InfoIcon.GetComponent<UISprite>());
        }

        m_UI.Confirm.Infinity_InfoIcon_Parent.GetComponent<UIGrid>().Reposition();
        
        UI_Data_Show();
        m_UI.Result.Result_Judge.SetActive(false);
    }
    /// <summary>
    /// Looks up translation row idx and returns the column for the saved language, turning literal
    /// backslash-n into newlines. An unknown language falls back to the Kr column.
    /// </summary>
    private string Translate_Text(int idx)
    {
        switch (m_Play_Save_Data.Language)
        {
            case "Kr":
                return m_DataLoad.Translate.dataArray[idx].Kr.Replace("\\n", "\n");
            case "En":
                return m_DataLoad.Translate.dataArray[idx].En.Replace("\\n", "\n");
            case "Ru":
                return m_DataLoad.Translate.dataArray[idx].Ru.Replace("\\n", "\n");
            default:
                return m_DataLoad.Translate.dataArray[idx].Kr.Replace("\\n", "\n");
        }
    }

    /// <summary>
    /// Rewrites language-dependent labels after a language change. The TextList slots get fixed
    /// translation rows, so TextList needs at least 24 entries. News items and the current day's
    /// confirm hints are retranslated, and store labels are rebuilt as explanation, newline and
    /// "(value unit)". In Infinity the day hint and paper panels are hidden again.
    /// </summary>
    private void Translate_Text_Setting()
    {
        TextList[00].text = Translate_Text(23);
        TextList[01].text = Translate_Text(24);
        TextList[02].text = Translate_Text(25);
        TextList[03].text = Translate_Text(26);
        TextList[04].text = Translate_Text(27);
        TextList[05].text = Translate_Text(28);
        TextList[06].text = Translate_Text(29);
        TextList[07].text = Translate_Text(30);
        TextList[08].text = Translate_Text(31);
        TextList[09].text = Translate_Text(32);
        TextList[10].text = Translate_Text(33);
        TextList[11].text = Translate_Text(34);
        TextList[12].text = Translate_Text(35);
        TextList[13].text = Translate_Text(36);
        TextList[14].text = Translate_Text(37);
        TextList[15].text = Translate_Text(38);
        TextList[16].text = Translate_Text(27);
        TextList[17].text = Translate_Text(28);
        TextList[18].text = Translate_Text(39);
        TextList[19].text = Translate_Text(40);
        TextList[20].text = Translate_Text(41);
        TextList[21].text = Translate_Text(50);
        TextList[22].text = Translate_Text(35);
        TextList[23].text = Translate_Text(51);

        for (int i = 0; i < Info_NewsList.Count; i++)
        {
            Info_HintData data = m_DataLoad.hint.dataArray[i];
            Info_NewsList[i].m_Label.text = Translate_Text(data.Paper);
        }


        // Confirm hints come from the Stage_PlayIdx day row. The Infinity check at the end hides
        // them again in that mode.
        if (m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Hint_idx[0] != -1)
        {
            for (int i = 0; i < m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Hint_idx.Length; i++)
            {
                Info_HintData m_Data = m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Hint_idx[i]];
                if (m_Data.Stack_info != 0)
                {
                    m_UI.Confirm.Info_Label[i].text = Text_Color(Translate_Text(m_Data.Stack_info));
                    m_UI.Confirm.Info_Sprite[i].gameObject.SetActive(true);
                    m_UI.Confirm.Info.SetActive(true);
                }
                else
                {
                    m_UI.Confirm.Info_Sprite[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_UI.Confirm.Info.SetActive(false);
        }

        if (m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx != -1)
        {
            if (m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx].Paper != 0)
            {
                m_UI.Confirm.Paper_Label.text = Translate_Text(m_DataLoad.hint.dataArray[m_DataLoad.info_Day.dataArray[Stage_PlayIdx].Paper_idx].Paper);
                m_UI.Confirm.Paper.SetActive(true);
            }
            else
            {
                m_UI.Confirm.Paper.SetActive(false);
            }
        }
        else
        {
            m_UI.Confirm.Paper.SetActive(false);
        }

        for(int i=0;i<Infinity_Store_ItemList.Count;i++)
        {
            // The store label is explanation text, a newline, then the effect value followed by
            // the unit text in parentheses. Value 10 gives text0, a newline and "(10" + text1 +
            // ")".
            Infinity_Store_ItemList[i].Item_Label.text = Translate_Text(m_DataLoad.infinity_Item.dataArray[i].Explain_idx[0]) + "\n(" +
                m_DataLoad.infinity_Item.dataArray[i].Effect_value.ToString() + Translate_Text(m_DataLoad.infinity_Item.dataArray[i].Explain_idx[1]) + ")";
        }

        if (m_Game_Mode == Game_Mode.Infinity)
        {
            m_UI.Confirm.Info.SetActive(false);
            m_UI.Confirm.Paper.SetActive(false);
        }
    }
    /// <summary>
    /// Checks the box for the chosen language, and any unknown name becomes Kr. It then reapplies
    /// sound settings, relabels every translated text and saves only when save is true.
    /// </summary>
    public void Select_Language(string name, bool save = false)
    {
        for (int i = 0; i < m_UI.LanguageList.Length; i++)
        {
            m_UI.LanguageList[i].spriteName = "Check_Box_Off";
        }

        switch (name)
        {
            case "Kr":
                m_Play_Save_Data.Language = "Kr";
                m_UI.LanguageList[0].spriteName = "Check_Box_On";
                break;
            case "En":
                m_Play_Save_Data.Language = "En";
                m_UI.LanguageList[1].spriteName = "Check_Box_On";
                break;
            case "Ru":
                m_Play_Save_Data.Language = "Ru";
                m_UI.LanguageList[2].spriteName = "Check_Box_On";
                break;
            default:
                m_Play_Save_Data.Language = "Kr";
                m_UI.LanguageList[0].spriteName = "Check_Box_On";
                break;
        }
        Option_Sound_Set("open");
        Translate_Text_Setting();
        if (save)
            StartCoroutine(DataSave());
    }
    /// <summary>
    /// With back true it only returns the code for the device language, Kr, En or Ru with Kr as the
    /// default. With back false it applies that language and returns null.
    /// </summary>
    private string Read_SystemLanguage(bool back = false)
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                if (!back)
                {
                    m_Play_Save_Data.Language = "Kr";
                    Select_Language("Kr");
                }
                else
                    return "Kr";
                break;

            case SystemLanguage.English:
                if (!back)
                {
                    m_Play_Save_Data.Language = "En";
                    Select_Language("En");
                }
                else
                    return "En";
                break;
            case SystemLanguage.Russian:
                if (!back)
                {
                    m_Play_Save_Data.Language = "Ru";
                    Select_Language("Ru");
                }
                else
                    return "Ru";
                break;
            default:
                if (!back)
                {
                    m_Play_Save_Data.Language = "Kr";
                    Select_Language("Kr");
                }
                else
                    return "Kr";
                break;
        }
        return null;
    }

    /// <summary>
    /// Shows the ending gallery six per page. "-" resets to the first page, while "Right" and any
    /// other value move by 6 when that page exists. Slot i shows the i-th collected ending in
    /// Game_ClearList order. Slots past the collected count but within the collection show "???",
    /// and slots past the collection are hidden. With 9 endings and 3 collected, page 0 shows 3
    /// pictures and 3 "???", and page 6 shows 3 "???" and hides 3.
    /// </summary>
    public void Ending_Scene_Open(string direction = "-")
    {
        if(direction == "-")
        {
            pivot_Ending_Scene_Open = 0;
        }
        else if(direction == "Right")
        {
            if(m_DataLoad.ending_Collect.dataArray.Length > pivot_Ending_Scene_Open+6)
            {
                pivot_Ending_Scene_Open += 6;
            }
        }
        else
        {
            if(0 <= pivot_Ending_Scene_Open - 6)
            {
                pivot_Ending_Scene_Open -= 6;
            }
        }
        for (int i=0; i< Ending_SceneList.Count; i++)
        {
            if (m_Play_Save_Data.Game_ClearList.Count > i+ pivot_Ending_Scene_Open)
            {
                Ending_SceneList[i].Ending_Scene.atlas = FindAtlas(m_DataLoad.ending_Collect.dataArray[m_Play_Save_Data.Game_ClearList[i + pivot_Ending_Scene_Open]].Background_atlas);
                Ending_SceneList[i].Ending_Scene.spriteName = m_DataLoad.ending_Collect.dataArray[m_Play_Save_Data.Game_ClearList[i + pivot_Ending_Scene_Open]].Background_spritename;
                Ending_SceneList[i].Name.text = Translate_Text(m_DataLoad.ending_Collect.dataArray[m_Play_Save_Data.Game_ClearList[i + pivot_Ending_Scene_Open]].Ko);
                Ending_SceneList[i].Quest.SetActive(false);
                Ending_SceneList[i].gameObject.SetActive(true);

            }
            else if (m_DataLoad.ending_Collect.dataArray.Length <= i + pivot_Ending_Scene_Open)
            {
                Ending_SceneList[i].gameObject.SetActive(false);
            }
            else
            {
                Ending_SceneList[i].Quest.SetActive(true);
                Ending_SceneList[i].Name.text = "???";
                Ending_SceneList[i].gameObject.SetActive(true);
            }
        }
        m_UI.GameOpen.Ending_Collect.SetActive(true);
        if (m_DataLoad.ending_Collect.dataArray.Length > pivot_Ending_Scene_Open + 6)
        {
            m_UI.GameOpen.Ending_Right_Arrow.SetActive(true);
        }
        else
        {
            m_UI.GameOpen.Ending_Right_Arrow.SetActive(false);
        }
        if (0 <= pivot_Ending_Scene_Open - 6)
        {
            m_UI.GameOpen.Ending_Left_Arrow.SetActive(true);
        }
        else
        {
            m_UI.GameOpen.Ending_Left_Arrow.SetActive(false);
        }
    }

    public void Ending_Scene_Close()
    {
        m_UI.GameOpen.Ending_Collect.SetActive(false);
    }

    /// <summary>
    /// Loads resources, builds the starting stat with the device language and reads PlayerData.dat.
    /// In release builds a missing file creates three empty Day -1 slots and saves. An existing
    /// file is copied field by field, and slot 0 supplies the live language and sound switches.
    /// Pools follow: six gallery slots, 50 sound players, and per Infinity item a store button
    /// bound to Store_Purchase plus a hidden icon. Non-release builds load test values and write a
    /// table report.
    /// </summary>
    private void Game_Set()
    {
        m_DataLoad.UIList = Resources.LoadAll<GameObject>("UI");

        m_DataLoad.AtlasList = Resources.LoadAll<GameObject>("Atlas");
        GameManager_DataLoad.SpineSkeletonAnimList = Resources.LoadAll<SkeletonDataAsset>("Spine");

        m_UI.Version.text = Version;
        // Read_SystemLanguage(true) only returns a code here, so no labels are touched before the
        // save is known.
        m_Player_Stat = new Player_Stat(0, 0, 10, 0, Read_SystemLanguage(true), new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { });
        Player_Save_Data m_Player_Save_Check = GeneralClass.Data_Load<Player_Save_Data>("PlayerData.dat");
        if (m_Player_Save_Check == null && Release_Version_Game == true)
        {
            m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat>() { new Player_Stat(0, -1, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { }) ,
                                                                                                            new Player_Stat(0, -1, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { }),
                                                                                                            new Player_Stat(0, -1, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { })}, Read_SystemLanguage(true), false, new List<int>(), true, true);
            StartCoroutine(DataSave());
        }
        else if (Release_Version_Game == true)
        {
            m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat>(), Read_SystemLanguage(true), false, new List<int>(), true, true);
            Player_SavedData_Copy(m_Player_Save_Check);
            m_Player_Stat.Language = m_Play_Save_Data.Play_DataList[0].Language;
            m_Player_Stat.Sound_BG_Switch = m_Play_Save_Data.Play_DataList[0].Sound_BG_Switch;
            m_Player_Stat.Sound_SF_Switch = m_Play_Save_Data.Play_DataList[0].Sound_SF_Switch;
        }

        // Runs before the store pool exists, so the store labels are written directly in the loop
        // below.
        Select_Language(m_Play_Save_Data.Language);

        for (int i=0;i<6;i++)
        {
            GameObject Ending_Scene = Instantiate(m_DataLoad.UIList[2], Vector3.zero, Quaternion.identity) as GameObject;
            Ending_Scene.transform.parent = m_UI.GameOpen.Ending_Pool;
            Ending_Scene.transform.localScale = new Vector3(1, 1, 1);
            // Gallery slots form two rows of three: x = -273 + 273 × (i % 3) and y = 126 - 256 ×
            // (i / 3). Slot 4 sits at (0, -130).
            Ending_Scene.transform.localPosition = new Vector3(-273 + (273 * (i % 3)), 126 - (256 * (i / 3)), 0);
            Ending_SceneList.Add(Ending_Scene.GetComponent<Controller_EndingScene>());
        }

        // Fifty pooled effect players. Effect_Sound_Play uses the first inactive one.
        for(int i=0;i<50;i++)
        {
            GameObject audio_Effect = Instantiate(m_DataLoad.UIList[3],Vector3.zero, Quaternion.identity) as GameObject;
            audio_Effect.transform.parent = m_Sound.Sound_Pool;
            audio_Effect.transform.localScale = new Vector3(1, 1, 1);
            audio_Effect.transform.localPosition = new Vector3(0, 0, 0);
            audio_Effect.SetActive(false);
            Sound_EffectList.Add(audio_Effect.GetComponent<Controller_Audio>());
        }

        for (int i=0;i<m_DataLoad.infinity_Item.dataArray.Length;i++)
        {
            GameObject itemStore = Instantiate(m_DataLoad.UIList[5], Vector3.zero, Quaternion.identity) as GameObject;
            itemStore.transform.parent = m_UI.Confirm.Infinity_Store_Grid;
            itemStore.transform.localScale = new Vector3(1, 1, 1);
            itemStore.transform.localPosition = Vector3.zero;
            itemStore.GetComponent<Controller_Infinity_Item>().Item_Sprite.atlas = FindAtlas(m_DataLoad.infinity_Item.dataArray[i].Item_atlas);
            itemStore.GetComponent<Controller_Infinity_Item>().Item_Sprite.spriteName = m_DataLoad.infinity_Item.dataArray[i].Item_spritename;
            itemStore.GetComponent<Controller_Infinity_Item>().Item_Label.text = Translate_Text(m_DataLoad.infinity_Item.dataArray[i].Explain_idx[0]) + "\n(" +
                m_DataLoad.infinity_Item.dataArray[i].Effect_value.ToString() + Translate_Text(m_DataLoad.infinity_Item.dataArray[i].Explain_idx[1]) + ")";
            itemStore.GetComponent<Controller_Infinity_Item>().Item_Count_Label.text = m_DataLoad.infinity_Item.dataArray[i].Price.ToString();
            itemStore.GetComponent<Controller_Infinity_Item>().Item_Check.SetActive(false);
            Infinity_Store_ItemList.Add(itemStore.GetComponent<Controller_Infinity_Item>());
            // Each store button passes its item index and effect name to Store_Purchase.
            GeneralClass.param[] itemParams = new GeneralClass.param[] { new GeneralClass.param(i, typeof(int)), new GeneralClass.param(m_DataLoad.infinity_Item.dataArray[i].Effect, typeof(string)) };
            GeneralClass.AddParamsOnClickEvent(this, itemStore.GetComponent<UIButton>(), "Store_Purchase", itemParams);

            GameObject itemIcon = Instantiate(m_DataLoad.UIList[6], Vector3.zero, Quaternion.identity) as GameObject;
            itemIcon.transform.parent = m_UI.Ingame_Tutorial.Infinity_Item_Grid;
            itemIcon.transform.localScale = new Vector3(1, 1, 1);
            itemIcon.transform.localPosition = Vector3.zero;
            itemIcon.GetComponent<UISprite>().atlas = FindAtlas(m_DataLoad.infinity_Item.dataArray[i].Item_atlas);
            itemIcon.GetComponent<UISprite>().spriteName = m_DataLoad.infinity_Item.dataArray[i].Item_spritename;
            itemIcon.SetActive(false);
            Infinity_Ingame_ItemList.Add(itemIcon);
        }
        m_UI.Ingame_Tutorial.Infinity_Item_Grid.gameObject.GetComponent<UIGrid>().Reposition();
        m_UI.Confirm.Infinity_Store_Grid.gameObject.GetComponent<UIGrid>().Reposition();


        m_UI.Infinity_Play_Button.SetActive(true);

        if (!Release_Version_Game)
        {
            m_Player_Stat.Day = Test_Day - 1;
            m_Player_Stat.Tutorial = Test_Tutorial;
            m_Player_Stat.People = Test_HasPeople;
            m_Player_Stat.Set_Key("Day_21_1", "Key_21_1");

            m_Player_Stat.Favorlist.Belle = -1;
            m_Player_Stat.Favorlist.Strength = 2;
            m_Player_Stat.Favorlist.Older_Beggar = 1;
            m_Player_Stat.Favorlist.Supervisor = 3;
            m_Player_Stat.Favorlist.Neo = -2;

            m_Play_Save_Data = new Player_Save_Data(0, new List<Player_Stat>() { new Player_Stat(0, -1, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { }) ,
                                                                                                            new Player_Stat(0, -1, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { }),
                                                                                                            new Player_Stat(0, -1, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { })}, "Kr", false, new List<int>(), true, true);
            m_Play_Save_Data.Game_Clear = true;

            // Table check: flags days with a zero goal and characters whose Quest and Talk lengths
            // differ, reads every referenced quest and talk row, and loads each body and info
            // skeleton into Test_Character. The report is printed and written to Data.txt.
            List<string> check_Character = new List<string>();
            string debugs = string.Empty;
            for (int i = 0; i < m_DataLoad.info_Day.dataArray.Length; i++)
            {
                if (m_DataLoad.info_Day.dataArray[i].Needpeople == 0)
                    debugs += "Day : " + i + " No Need People\n";

                for (int j = 0; j < m_DataLoad.info_Day.dataArray[i].Character.Length; j++)
                {
                    int characterAdd = m_DataLoad.info_Day.dataArray[i].Character[j];
                    Info_CharacterData info_Character = m_DataLoad.info_Character.dataArray[characterAdd];
                    if (info_Character.Quest.Length != info_Character.Talk.Length)
                    {
                        debugs += "Day : " + i + " Idx : " + characterAdd + " Not match character Quest and Talk\n";
                    }
                    int Word_test = 0;
                    for (int k = 0; k < info_Character.Quest.Length; k++)
                    {
                        Word_test = m_DataLoad.info_Quest.dataArray[info_Character.Quest[k]].Ko;
                    }
                    for (int k = 0; k < info_Character.Talk.Length; k++)
                    {
                        Word_test = m_DataLoad.info_Talk.dataArray[info_Character.Talk[k]].Ko;
                    }

                    m_UI.Test_Character.skeletonDataAsset = FindSkel(info_Character.Atlasname);
                    m_UI.Test_Character.Initialize(true);
                    m_UI.Test_Character.Skeleton.SetSkin(info_Character.Spritename);
                    m_UI.Test_Character.Skeleton.SetSlotsToSetupPose();

                    m_UI.Test_Character.skeletonDataAsset = FindSkel(info_Character.Info_atlasname);
                    m_UI.Test_Character.Initialize(true);
                    m_UI.Test_Character.Skeleton.SetSkin(info_Character.Info_spritename);
                    m_UI.Test_Character.Skeleton.SetSlotsToSetupPose();
                }
                check_Character.Add(debugs);
            }
            print(debugs);
            StreamWriter writer;
            writer = new StreamWriter(GeneralClass.AndroidPath("Data.txt"));
            string word = string.Empty;
            for (int i = 0; i < check_Character.Count; i++)
            {
                word += check_Character[i] + "\t";
            }
            writer.WriteLine(word);
            writer.Flush();
            writer.Close();
        }
    }

    /// <summary>
    /// Copies each saved field into the fresh save object through GeneralClass helpers, so the
    /// loaded data replaces the defaults created in Game_Set.
    /// </summary>
    private void Player_SavedData_Copy(Player_Save_Data t_Data)
    {
        m_Play_Save_Data.Select_Play_Data = t_Data.Select_Play_Data;
        m_Play_Save_Data.Play_DataList = GeneralClass.CopyData_Class(m_Play_Save_Data.Play_DataList, t_Data.Play_DataList);
        m_Play_Save_Data.Language = GeneralClass.CopyData_Class(m_Play_Save_Data.Language, t_Data.Language);
        m_Play_Save_Data.Game_Clear = t_Data.Game_Clear;
        m_Play_Save_Data.Game_ClearList = GeneralClass.CopyData_Class(m_Play_Save_Data.Game_ClearList, t_Data.Game_ClearList);
        m_Play_Save_Data.Sound_BG = GeneralClass.CopyData_Class(m_Play_Save_Data.Sound_BG, t_Data.Sound_BG);
        m_Play_Save_Data.Sound_SF = GeneralClass.CopyData_Class(m_Play_Save_Data.Sound_SF, t_Data.Sound_SF);
    }

    /// <summary>
    /// Plays on the first inactive pooled player, so nothing plays when all 50 are busy. A
    /// non-empty name takes precedence over idx, and nothing plays while effects are switched off.
    /// </summary>
    public void Effect_Sound_Play(string name= "", int idx = -1)
    {
        if (m_Play_Save_Data.Sound_SF)
        {
            for (int i = 0; i < Sound_EffectList.Count; i++)
            {
                if (!Sound_EffectList[i].gameObject.activeSelf)
                {

                    if (name != string.Empty)
                        Sound_EffectList[i].Audio_Play_Effect_String(name);
                    else if (idx != -1)
                        Sound_EffectList[i].Audio_Play_Effect(idx);
                    break;
                }
            }
        }
    }

    // From Title's Button Click Event
    public void Game_Data_Open(string type)
    {
        // Toggles the slot list. On opening, it records whether a click will load or save and
        // labels each slot "Day : n / People : m" with a 1-based day, or "-" for a Day -1 or
        // missing slot.
        if (!m_UI.GameOpen.LoadDataList.activeSelf)
        {
            Game_Data_Open_Type = type;
            if (type == "Load")
            {
                m_UI.GameOpen.Load_Title.text = "Load";
            }
            else if (type == "Save")
            {
                m_UI.GameOpen.Load_Title.text = "Save";
            }

            for (int i = 0; i < m_UI.GameOpen.TextList.Length; i++)
            {
                if (m_Play_Save_Data.Play_DataList.Count > i)
                {
                    if (m_Play_Save_Data.Play_DataList[i].Day != -1)
                    {
                        m_UI.GameOpen.TextList[i].text = "Day : " + (m_Play_Save_Data.Play_DataList[i].Day + 1) + " / People : " + m_Play_Save_Data.Play_DataList[i].People;
                    }
                    else
                    {
                        m_UI.GameOpen.TextList[i].text = "-";
                    }
                }
                else
                {
                    m_UI.GameOpen.TextList[i].text = "-";
                }
            }

            m_UI.GameOpen.LoadDataList.SetActive(true);
        }
        else
        {
            m_UI.GameOpen.LoadDataList.SetActive(false);
        }
    }

    // From Title's LoadBox's Button Click Event
    public void Game_Data_Load(int idx)
    {
        // Load copies a non-empty slot field by field into the live stat, with favor and key lists
        // copied through helpers, and goes to that day's confirm screen without the opening. Empty
        // slots are ignored. Save overwrites the slot with the live stat and writes the file. An
        // out-of-range idx does nothing.
        if (m_Play_Save_Data.Play_DataList.Count > idx)
        {
            if (Game_Data_Open_Type == "Load")
            {
                if (m_Play_Save_Data.Play_DataList[idx].Day != -1)
                {
                    m_Play_Save_Data.Select_Play_Data = idx;
                    m_Player_Stat.Day = m_Play_Save_Data.Play_DataList[idx].Day;
                    m_Player_Stat.People = m_Play_Save_Data.Play_DataList[idx].People;
                    m_Player_Stat.Reputation = m_Play_Save_Data.Play_DataList[idx].Reputation;
                    m_Player_Stat.Tutorial = m_Play_Save_Data.Play_DataList[idx].Tutorial;
                    m_Player_Stat.Language = m_Play_Save_Data.Play_DataList[idx].Language;
                    m_Player_Stat.Favorlist = GeneralClass.CopyData_Class(m_Player_Stat.Favorlist, m_Play_Save_Data.Play_DataList[idx].Favorlist);
                    m_Player_Stat.Sound_BG_Switch = m_Play_Save_Data.Play_DataList[idx].Sound_BG_Switch;
                    m_Player_Stat.Sound_SF_Switch = m_Play_Save_Data.Play_DataList[idx].Sound_SF_Switch;
                    m_Player_Stat.Keylist = GeneralClass.CopyList(m_Play_Save_Data.Play_DataList[idx].Keylist);
                    
                    m_UI.Title.gameObject.SetActive(false);
                    m_UI.GameOpen.LoadDataList.SetActive(false);
                    m_UI.Ingame.SetActive(true);
                    Stage_PlayIdx = m_Player_Stat.Day;
                    Stage_Init();
                    StartCoroutine(Stage_Wait());
                    Select_Language(m_Play_Save_Data.Language);
                    temp_State = Game_State.Menu;
                    m_Game_State = Game_State.Menu;
                }
            }
            else
            {
                m_Play_Save_Data.Select_Play_Data = idx;
                m_Play_Save_Data.Play_DataList[idx].Day = m_Player_Stat.Day;
                m_Play_Save_Data.Play_DataList[idx].People = m_Player_Stat.People;
                m_Play_Save_Data.Play_DataList[idx].Reputation = m_Player_Stat.Reputation;
                m_Play_Save_Data.Play_DataList[idx].Tutorial = m_Player_Stat.Tutorial;
                m_Play_Save_Data.Play_DataList[idx].Language = m_Player_Stat.Language;
                m_Play_Save_Data.Play_DataList[idx].Favorlist = GeneralClass.CopyData_Class(m_Play_Save_Data.Play_DataList[idx].Favorlist, m_Player_Stat.Favorlist);
                m_Play_Save_Data.Play_DataList[idx].Sound_BG_Switch = m_Player_Stat.Sound_BG_Switch;
                m_Play_Save_Data.Play_DataList[idx].Sound_SF_Switch = m_Player_Stat.Sound_SF_Switch;
                m_Play_Save_Data.Play_DataList[idx].Keylist = GeneralClass.CopyList(m_Player_Stat.Keylist);

                m_UI.GameOpen.LoadDataList.SetActive(false);
                StartCoroutine(DataSave());
            }
        }
    }

    // 저장하는 함수
    public IEnumerator DataSave(bool quit = false, string dataName = "")
    {
        // With the default empty dataName it calls Data_Save each frame until that reports
        // success. Callers start it without waiting for it. When quit is true the application
        // exits after the write.
        bool check_Save = false;

        while (!check_Save)
        {
            if (dataName == string.Empty)
            {
                check_Save = GeneralClass.Data_Save<Player_Save_Data>("PlayerData.dat", m_Play_Save_Data);
            }
            yield return null;
        }
        if (quit)
            Application.Quit();
    }

    /// <summary>
    /// Enters Infinity mode from Normal mode only. It creates a fresh stat with 10 people, resets
    /// stage index, score, honor and penalty, snapshots them for the ad continue, builds the stage
    /// and shows the Infinity confirm screen.
    /// </summary>
    public void Play_Infinity()
    {
        if (m_Game_Mode == Game_Mode.Normal)
        {
            m_Game_Mode = Game_Mode.Infinity;
            m_Game_State = Game_State.Menu;
            m_Player_Stat = new Player_Stat(0, 0, 10, 0, m_Player_Stat.Language, new Favor(0, 0, 0, 0, 0, 0, 0), new List<Key> { });
            Infinity_Stage_PlayIdx = 0;
            Infinity_Score = 0;
            Infinity_Honor = 0;
            Infinity_Decrease_People = 0;
            m_UI.GameOpen.Connect_Internet.SetActive(false);
            m_UI.GameOpen.New_Game_Button.SetActive(false);
            m_UI.GameOpen.Ending_Book.SetActive(false);
            Continue_Saved_Data();
            Stage_Init();
            StartCoroutine(Infinity_Stage_Wait());
        }
    }

    /// <summary>
    /// In ad builds Infinity needs a connection and a rewarded ad first. Otherwise it starts at
    /// once.
    /// </summary>
    public void Set_Infinity()
    {
        if (Ad_Version)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                m_UI.GameOpen.Connect_Internet.SetActive(true);
            }
            else
            {
                ShowOptions showOptions = new ShowOptions();
                showOptions.resultCallback = Show_AdOn_Infinity;
                Advertisement.Show("rewardedVideo", showOptions);
            }
        }
        else
        {
            Play_Infinity();
        }
    }
    
    /// <summary>
    /// Ad callback. It starts Infinity whatever the ShowResult is.
    /// </summary>
    public void Show_AdOn_Infinity(ShowResult result)
    {
        Play_Infinity();
    }

    /// <summary>
    /// Without continue_Game, it advances the stage index, takes a new snapshot of people, honor
    /// and score, and builds the next stage. With it, offline shows the connect prompt, and
    /// otherwise a rewarded ad plays and Next_Set_Infinity_AD retries.
    /// </summary>
    public void Next_Set_Infinity(bool continue_Game = false)
    {
        if (!continue_Game)
        {
            m_Game_State = Game_State.Menu;
            Infinity_Stage_PlayIdx++;
            m_UI.Ingame.SetActive(false);
            m_UI.Result_Day.gameObject.SetActive(false);
            Continue_Saved_Data();
            Stage_Init();
            StartCoroutine(Infinity_Stage_Wait());
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                m_UI.Result_Day.Connect_Internet_Continue.SetActive(true);
            }
            else
            {
                ShowOptions showOptions = new ShowOptions();
                showOptions.resultCallback = Next_Set_Infinity_AD;
                Advertisement.Show("rewardedVideo", showOptions);
            }
        }
    }

    /// <summary>
    /// Restores the snapshot taken when the failed stage began and rebuilds the same stage index,
    /// whatever the ad result. Infinity_Stage_Wait clears that stage's store purchases.
    /// </summary>
    public void Next_Set_Infinity_AD(ShowResult result)
    {
        m_Game_State = Game_State.Menu;
        m_Player_Stat.People = Saved_Infinity_People;
        Infinity_Honor = Saved_Infinity_Honor;
        Infinity_Score = Saved_Infinity_Score;
        m_UI.Ingame.SetActive(false);
        m_UI.Result_Day.Connect_Internet_Continue.SetActive(false);
        m_UI.Result_Day.Info_Next_Button.SetActive(false);
        m_UI.Result_Day.gameObject.SetActive(false);
        Stage_Init();
        StartCoroutine(Infinity_Stage_Wait());
    }

    /// <summary>
    /// Snapshot taken before a stage is built, so a continue after failure restores the values the
    /// stage started with.
    /// </summary>
    private void Continue_Saved_Data()
    {
        Saved_Infinity_People = m_Player_Stat.People;
        Saved_Infinity_Honor = Infinity_Honor;
        Saved_Infinity_Score = Infinity_Score;
    }

    /// <summary>
    /// Prepares the Infinity confirm screen and hint set. Stage 0 starts empty. Later stages drop
    /// min(index / 2 + 2, count) random hints, then add random infinity_Day rows with unused
    /// Hint_idx until the list holds index + 5, capped at 12. Only the newly added rows supply
    /// characters. Stage 4 keeps the previous 8, drops 4 and adds 5 to reach 9.
    /// </summary>
    private IEnumerator Infinity_Stage_Wait()
    {
        m_UI.EnterPart.ResetToBeginning();
        yield return new WaitForSeconds(1f);

        m_UI.Confirm.Infinity_Store.SetActive(false);
        m_UI.Confirm.Infinity_Info.SetActive(true);
        m_UI.Result.Infinity_Button.SetActive(true);
        m_UI.Result.Infinity_Store_Button.SetActive(true);
        m_UI.Result.Normal_Button.SetActive(false);

        m_UI.Confirm.Info.SetActive(false);
        m_UI.Confirm.Paper.SetActive(false);

        m_UI.Ingame.SetActive(true);

        m_UI.Confirm.gameObject.SetActive(true);
        m_UI.Confirm.Info_OpenButton.SetActive(true);

        m_UI.GameEnd.gameObject.SetActive(false);
        m_UI.GameOpen.gameObject.SetActive(false);
        m_UI.Ingame_Tutorial.Infinity_UI.SetActive(true);
        m_UI.Ingame_Tutorial.Bonus_Energy_Bar.SetActive(false);
        if (Infinity_Stage_PlayIdx == 0)
        {
            Hint_IdxList = new List<int>();
        }
        else
        {
            int randomCount = 0;
            if ((Infinity_Stage_PlayIdx / 2) + 2 < Hint_IdxList.Count)
            {
                randomCount = (Infinity_Stage_PlayIdx / 2) + 2;
            }
            else
            {
                randomCount = Hint_IdxList.Count;
            }
            for(int i=0; i < randomCount; i++)
            {
                Hint_IdxList.RemoveAt(Random.Range(0, Hint_IdxList.Count));
            }
        }

        for (int i = 0; i < Infinity_Info.Count; i++)
        {
            Infinity_Info[i].gameObject.SetActive(false);
        }

        Infinity_Character_IdxList = new List<int>();
        for (int i=0;i< Infinity_Stage_PlayIdx+5; i++)
        {
            if (Hint_IdxList.Count < 12)
            {
                if (Hint_IdxList.Count < Infinity_Stage_PlayIdx + 5)
                {
                    // Rows are drawn until one has a Hint_idx not yet listed, so infinity_Day
                    // needs enough distinct hints for the target count.
                    while (true)
                    {
                        int random = Random.Range(0, m_DataLoad.infinity_Day.dataArray.Length);
                        if (Hint_IdxList.IndexOf(m_DataLoad.infinity_Day.dataArray[random].Hint_idx) == -1)
                        {
                            Hint_IdxList.Add(m_DataLoad.infinity_Day.dataArray[random].Hint_idx);
                            foreach(int number in m_DataLoad.infinity_Day.dataArray[random].Character)
                            {
                                Infinity_Character_IdxList.Add(number);
                            }
                            break;
                        }
                    }
                }
            }
            else
                break;
        }

        // The 12-icon pool is why the hint count stops at 12.
        for (int i = 0; i < Hint_IdxList.Count; i++)
        {
            Infinity_Info[i].atlas = FindAtlas(m_DataLoad.hint.dataArray[Hint_IdxList[i]].Stack_atlas);
            Infinity_Info[i].spriteName = m_DataLoad.hint.dataArray[Hint_IdxList[i]].Stack_sprite;
            Infinity_Info[i].gameObject.SetActive(true);
        }

        // Store items, shield charges and the people bonus last one stage, so they are reset here.
        for (int i=0;i < Infinity_Store_ItemList.Count; i++)
        {
            Infinity_Store_ItemList[i].Item_Sprite.color = Color.white;
            Infinity_Store_ItemList[i].Item_Check.SetActive(false);

            Infinity_Ingame_ItemList[i].SetActive(false);
        }
        Add_Shield = 0;
        Add_People_Percent = 0f;

        m_UI.Ingame_Tutorial.Infinity_Honor.text = Infinity_Honor.ToString();
        m_UI.Confirm.Infinity_Honor.text = Infinity_Honor.ToString();
    }

    /// <summary>
    /// Toggles between the store and the hint view on the Infinity confirm screen, refreshing the
    /// honor label when the store opens.
    /// </summary>
    public void Store_Open()
    {
        if (!m_UI.Confirm.Infinity_Store.activeSelf)
        {
            m_UI.Confirm.Infinity_Store.SetActive(true);
            m_UI.Confirm.Infinity_Info.SetActive(false);
            m_UI.Confirm.Infinity_Honor.text = Infinity_Honor.ToString();
        }
        else
        {
            m_UI.Confirm.Infinity_Store.SetActive(false);
            m_UI.Confirm.Infinity_Info.SetActive(true);
        }
    }

    /// <summary>
    /// Buys item idx once per stage when honor covers its Price, and Item_Check marks it bought.
    /// Increase_Time adds Effect_value seconds to the clock and bar total. Reduce_Goal lowers
    /// Need_People by the truncated value. Reduce_Penalty adds shield charges. Increase_Human sets
    /// the percent that Game_Over_C applies. Stage_Init has already set this stage's clock and
    /// goal, so the changes apply to it.
    /// </summary>
    public void Store_Purchase(int idx, string effectName)
    {
        if (Infinity_Honor >= m_DataLoad.infinity_Item.dataArray[idx].Price
            && !Infinity_Store_ItemList[idx].Item_Check.activeSelf)
        {
            Infinity_Store_ItemList[idx].Item_Sprite.color = Color.gray;
            Infinity_Store_ItemList[idx].Item_Check.SetActive(true);
            Infinity_Ingame_ItemList[idx].SetActive(true);
            switch (effectName)
            {
                case "Increase_Time":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        Time_Left_Enemy += m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        Time_Total_Enemy += m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
                case "Reduce_Goal":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        Need_People -= (int)m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
                case "Reduce_Penalty":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        Add_Shield += (int)m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
                case "Increase_Human":
                    {
                        Infinity_Honor -= m_DataLoad.infinity_Item.dataArray[idx].Price;
                        Add_People_Percent = m_DataLoad.infinity_Item.dataArray[idx].Effect_value;
                        break;
                    }
            }
            m_UI.Confirm.Infinity_Honor.text = Infinity_Honor.ToString();
            m_UI.Ingame_Tutorial.Infinity_Honor.text = Infinity_Honor.ToString();
            m_UI.Ingame_Tutorial.Infinity_Item_Grid.gameObject.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Clear goes straight to the next stage. Failure shows a background chosen by Game_Over_Reason
    /// and wires the end button to Restart_In_Option, which reloads the scene.
    /// </summary>
    IEnumerator Check_Infinity_Ending_Condition(bool check)
    {
        if (check)
            Next_Set_Infinity();
        else
        {
            m_UI.EnterPart.ResetToBeginning();
            yield return new WaitForSeconds(1f);

            if (Game_Over_Reason == "Peaple")
            {
                m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
                m_UI.GameEnd.BG_Sprite.spriteName = "ed_2";

                EventDelegate temp = new EventDelegate(this, "Restart_In_Option");
                m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, temp);
            }
            else
            {
                m_UI.GameEnd.BG_Sprite.atlas = FindAtlas("Ending");
                m_UI.GameEnd.BG_Sprite.spriteName = "ed_1";

                EventDelegate temp = new EventDelegate(this, "Restart_In_Option");
                m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick.Clear();
                EventDelegate.Add(m_UI.GameEnd.End_Button.GetComponent<UIButton>().onClick, temp);
            }
            m_UI.GameEnd.gameObject.SetActive(true);
            m_UI.GameEnd.End_Label.GetComponent<TweenAlpha>().ResetToBeginning();
            m_UI.GameEnd.End_Label.GetComponent<TweenPosition>().ResetToBeginning();
            m_UI.GameEnd.End_Label.SetActive(true);
            yield return new WaitForSeconds(.5f);
            m_UI.GameEnd.End_Button.GetComponent<UIButton>().enabled = true;
            m_UI.GameEnd.End_Button.SetActive(true);
        }
        yield return null;
    }

    /// <summary>
    /// Per-stage tallies for the results sheet. Need_People here counts good outcomes toward the
    /// goal, unlike the controller field of the same name that holds the goal.
    /// </summary>
    public class Day_Stat
    {
        public int People_Pass;
        public int People_Fail;
        public int Zombie_Pass;
        public int Zombie_Fail;
        public int Reputation;
        public int Need_People;
        public Day_Stat(int people_p, int people_f, int zombie_p, int zombie_f, int reputation, int need_people)
        {
            People_Pass = people_p;
            People_Fail = people_f;
            Zombie_Pass = zombie_p;
            Zombie_Fail = zombie_f;
            Reputation = reputation;
            Need_People = need_people;
        }

    }

    /// <summary>
    /// Named string flag in Player_Stat.Keylist. Scenario and ending rows test it through Find_Key,
    /// and decisions write it.
    /// </summary>
    [System.Serializable]
    public class Key
    {
        public string Key_Name;
        public string Key_Value;
        public Key(string key_name, string key_value)
        {
            Key_Name = key_name;
            Key_Value = key_value;
        }
    }

    /// <summary>
    /// Serialized save file. Play_DataList holds the slots, and Game_ClearList holds collected
    /// ending ids in the order they were earned.
    /// </summary>
    [System.Serializable]
    public class Player_Save_Data
    {
        public int Select_Play_Data = 0;
        public List<Player_Stat> Play_DataList;
        public string Language = "Kr";
        public bool Game_Clear = false;
        public List<int> Game_ClearList = new List<int>() { };
        public bool Sound_BG = true;
        public bool Sound_SF = true;

        public Player_Save_Data(int select_play_data, List<Player_Stat> play_datalist, string language,bool game_clear,List<int> game_clearlist, bool sound_bg, bool sound_sf)
        {
            Select_Play_Data = select_play_data;
            Play_DataList = play_datalist;
            Language = language;
            Game_Clear = game_clear;
            Game_ClearList = game_clearlist;
            Sound_BG = sound_bg;
            Sound_SF = sound_sf;
        }
    }

    /// <summary>
    /// One run's progress, stored both live and in save slots. A Day of -1 marks an empty slot. The
    /// constructor takes tutorial before day, people and reputation.
    /// </summary>
    [System.Serializable]
    public class Player_Stat
    {
        public int Day = 0;
        public int People = 0;
        public int Reputation = 0;
        public int Tutorial = 0;
        public string Language;
        public Favor Favorlist;
        public bool Sound_BG_Switch = true;
        public bool Sound_SF_Switch = true;
        public List<Key> Keylist = new List<Key> { };
        public Player_Stat(int tutorial, int day, int people, int reputation, string language, Favor favor, List<Key> keylist)
        {
            Tutorial = tutorial;
            Day = day;
            People = people;
            Reputation = reputation;
            Language = language;
            Favorlist = favor;
            Keylist = keylist;
        }

        /// <summary>
        /// Overwrites the first key with this name, or appends a new one, so adding keys only
        /// through this method keeps names unique.
        /// </summary>
        public void Set_Key(string keyName, string value)
        {
            Key findKey = Keylist.Find(obj => obj.Key_Name == keyName);
            if (findKey != null)
            {
                findKey.Key_Value = value;
            }
            else
            {
                Keylist.Add(new Key(keyName, value));
            }
        }

        /// <summary>
        /// Returns the value of the first key with this name, or an empty string when none exists.
        /// </summary>
        public string Find_Key(string keyName)
        {
            Key findKey = Keylist.Find(obj => obj.Key_Name == keyName);
            string value = string.Empty;
            if (findKey != null)
            {
                value = findKey.Key_Value;
            }
            return value;
        }

        /// <summary>
        /// Matches by name only and removes the first match, so the Key's value is ignored.
        /// </summary>
        public void Delete_Key(Key key)
        {
            Key findKey = Keylist.Find(obj => obj.Key_Name == key.Key_Name);
            if (findKey != null)
            {
                Keylist.Remove(findKey);
            }
        }
    }

    /// <summary>
    /// Per-character favor scores. Decisions change them and ending rows compare against them.
    /// </summary>
    [System.Serializable]
    public class Favor
    {
        public int Belle;
        public int Supervisor;
        public int Strength;
        public int Strength_Official;
        public int Older_Beggar;
        public int Neo;
        public int Lora_Mom;

        public Favor(int b, int s, int st, int sto, int o, int n, int l)
        {
            Belle = b;
            Supervisor = s;
            Strength = st;
            Strength_Official = sto;
            Older_Beggar = o;
            Neo = n;
            Lora_Mom = l;
        }
    }
    /// <summary>
    /// Only Play, Result_Judge and Quest_Answer drive Update. Play and Menu allow the book, news
    /// and options pages, and Play alone accepts door toggles, answers and judgements.
    /// </summary>
    public enum Game_State
    {
        Game_Openning,
        Menu,
        Tutorial,
        Day_Openning,
        Day_Next_Openning_Wait,
        Day_Next_Openning_Ing,
        Play,
        Play_Event,
        Day_Closing,
        Result_Judge,
        Result_Day,
        Result_Day_Judge,
        Option,
        End,
        Quest_Answer
    }
    /// <summary>
    /// Chosen at the title: Normal plays the day tables, and Infinity runs generated stages until a
    /// failure.
    /// </summary>
    public enum Game_Mode
    {
        Normal,
        Infinity
    }
}
