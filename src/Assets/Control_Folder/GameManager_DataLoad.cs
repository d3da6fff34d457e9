/*
 * Collects what the game reads at run time: sixteen data sheets plus the prefab, atlas and
 * skeleton lists. Each Sheet field is filled by reflection from Data/<field name>.json, so a
 * field's name fixes its file and its type fixes the row class.
 */
using UnityEngine;
using Spine.Unity;

//데이터 시트와 Resources 에서 불러온 프리팹을 모아두는 클래스.
public class GameManager_DataLoad : MonoBehaviour
{
    /// <summary>
    /// Field names are case-sensitive file names: info_Day reads Data/info_Day.json and Translate
    /// reads Data/Translate.json.
    /// </summary>
    public Sheet<Info_DayData> info_Day;
    public Sheet<Info_CharacterData> info_Character;
    public Sheet<Info_TutorialData> tutorial;
    public Sheet<Scenario_OpenData> scenario_Open;
    public Sheet<Scenario_CloseData> scenario_Close;
    public Sheet<Info_HintData> hint;
    public Sheet<Result_ResponseData> result_response;
    public Sheet<Result_Close_ResponseData> result_close_response;
    public Sheet<Info_QuestData> info_Quest;
    public Sheet<Info_TalkData> info_Talk;
    public Sheet<EndingData> ending;
    public Sheet<Ending_CollectData> ending_Collect;
    public Sheet<Zombie_BookData> zombie_Book;
    public Sheet<TranslateData> Translate;
    public Sheet<Infinity_ItemData> infinity_Item;
    public Sheet<Infinity_DayData> infinity_Day;

    public GameObject[] UIList; //Resources/UI 프리팹.
    public GameObject[] AtlasList; //Resources/Atlas 아틀라스.
    public static SkeletonDataAsset[] SpineSkeletonAnimList; //Resources/Spine 스파인 데이터.
}

//데이터 시트 하나. 행은 dataArray.
public class Sheet<T> : ScriptableObject
{
    public T[] dataArray;
}
