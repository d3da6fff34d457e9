//데이터 시트의 행. 글자 칸은 모두 Translate 의 번호.

[System.Serializable]
public class Info_DayData
{
    /// <summary>
    /// Rows of Data/info_Day.json. Each JSON property must match a field name exactly, because the
    /// host uses System.Text.Json's case-sensitive default. An absent property leaves 0 or null,
    /// and a number where a string field stands, or the reverse, throws and stops the build.
    /// </summary>
    public int Needpeople;
    public int Time;
    public int Battery;
    public int[] Character;
    public int[] Hint_idx;
    public int Paper_idx;
    public int Supervisor;
    public int[] Weather;
    public int Iron_door;
    public int[] Close_clear;
    public int[] Close_fail_people;
    public int[] Close_fail_timeover;
    public int[] Bookinfo;
    public int[] Bookhint_idx;
}

/// <summary>
/// Rows of Data/info_Character.json.
/// </summary>
[System.Serializable]
public class Info_CharacterData
{
    public int Specify;
    public int Z_type;
    public int[] Quest;
    public int[] Talk;
    public int[] Result_correct;
    public int[] Result_miss;
    public string Atlasname;
    public string Spritename;
    public string Info_atlasname;
    public string Info_spritename;
    public int Info;
}

/// <summary>
/// Rows of Data/tutorial.json.
/// </summary>
[System.Serializable]
public class Info_TutorialData
{
    public int Ko;
    public int Character_name;
    public string Char_sprite;
    public string[] Left_people;
    public string Bg_atlas;
    public string Bg_sprite;
    public string Sf_play;
}

/// <summary>
/// Rows of Data/scenario_Open.json.
/// </summary>
[System.Serializable]
public class Scenario_OpenData
{
    public int Day;
    public string Talk_idx;
    public string Condition_enter;
    public string Condition_enter_value;
    public string Position;
    public string Character_atlas;
    public string Character_spritename;
    public int Character_name;
    public int Ko;
    public string Event_atlas;
    public string Event_image;
    public string Sf_play;
    public string Next_talk_idx;
    public int Decision;
    public int[] Answer;
    public string[] Decision_con_out;
    public string[] Decision_con_out_value;
    public string[] Favor;
    public string[] Favor_value;
    public string Close;
}

/// <summary>
/// Rows of Data/scenario_Close.json. The fields are the same as Scenario_OpenData, plus
/// Select_character and without Event_atlas or Event_image.
/// </summary>
[System.Serializable]
public class Scenario_CloseData
{
    public int Day;
    public string Select_character;
    public string Talk_idx;
    public string Condition_enter;
    public string Condition_enter_value;
    public string Position;
    public string Character_atlas;
    public string Character_spritename;
    public int Character_name;
    public int Ko;
    public string Sf_play;
    public string Next_talk_idx;
    public int Decision;
    public int[] Answer;
    public string[] Decision_con_out;
    public string[] Decision_con_out_value;
    public string[] Favor;
    public string[] Favor_value;
    public string Close;
}

/// <summary>
/// Rows of Data/hint.json.
/// </summary>
[System.Serializable]
public class Info_HintData
{
    public string Stack_atlas;
    public string Stack_sprite;
    public int Stack_info;
    public string Paper_atlas;
    public string Paper_sprite;
    public int Paper;
}

/// <summary>
/// Rows of Data/result_response.json.
/// </summary>
[System.Serializable]
public class Result_ResponseData
{
    public int Ko;
    public string Spritename;
}

/// <summary>
/// Rows of Data/result_close_response.json.
/// </summary>
[System.Serializable]
public class Result_Close_ResponseData
{
    public int Ko;
}

/// <summary>
/// Rows of Data/info_Quest.json.
/// </summary>
[System.Serializable]
public class Info_QuestData
{
    public int Ko;
}

/// <summary>
/// Rows of Data/info_Talk.json.
/// </summary>
[System.Serializable]
public class Info_TalkData
{
    public int Ko;
}

/// <summary>
/// Rows of Data/ending.json. The Condition and Favor arrays are read as parallel lists, so entries
/// at the same index belong together.
/// </summary>
[System.Serializable]
public class EndingData
{
    public int Day;
    public string Talk_idx;
    public string[] Condition_enter;
    public string[] Condition_enter_value;
    public string[] Favor_enter;
    public string[] Favor_enter_value;
    public string[] Favor_enter_mark;
    public string Position;
    public string Character_atlas;
    public string Character_spritename;
    public int Character_name;
    public int Ko;
    public string Background_atlas;
    public string Background_spritename;
    public string Event_atlas;
    public string Event_spritename;
    public string Bg_play;
    public string Sf_play;
    public string Next_talk_idx;
    public string Close;
    public int Ending_idx;
}

/// <summary>
/// Rows of Data/ending_Collect.json.
/// </summary>
[System.Serializable]
public class Ending_CollectData
{
    public string Background_atlas;
    public string Background_spritename;
    public int Ko;
}

/// <summary>
/// Rows of Data/zombie_Book.json.
/// </summary>
[System.Serializable]
public class Zombie_BookData
{
    public int Idx;
    public string Atlasname;
    public string Spritename;
    public int Description;
}

/// <summary>
/// Rows of Data/Translate.json, with one text column per language.
/// </summary>
[System.Serializable]
public class TranslateData
{
    public string Kr;
    public string En;
    public string Ru;
}

/// <summary>
/// Rows of Data/infinity_Item.json. Effect_value is a float, so the JSON may hold fractions there,
/// while Price must be a whole number.
/// </summary>
[System.Serializable]
public class Infinity_ItemData
{
    public string Effect;
    public int Price;
    public float Effect_value;
    public int[] Explain_idx;
    public string Item_atlas;
    public string Item_spritename;
}

/// <summary>
/// Rows of Data/infinity_Day.json.
/// </summary>
[System.Serializable]
public class Infinity_DayData
{
    public int Hint_idx;
    public int[] Character;
}
