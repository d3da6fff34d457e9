using UnityEngine;

/// <summary>
/// Holds references only: tutorial panels, options, the closing shutter, weather effects and
/// Infinity UI. Array lengths are set in the inspector, and any code that indexes them must stay
/// within those lengths.
/// </summary>
public class Controller_Ingame_Tutorial : MonoBehaviour
{
    public GameObject Tutorial_All; //전체 판.

    public GameObject TutorialText; //배경에 글씨.

    public GameObject TutorialText_Background; //배경에 글씨 배경.

    public GameObject TutorialPanel;



    //인게임 튜토리얼.
    public GameObject Tutorial_Background; //투명 판.

    public UISprite Tutorial_Box; //타이핑 넘어가기 버튼.

    public GameObject Tutorial_Button; //타이핑 버튼.



    //옵션
    public GameObject Play_Button; //옵션 버튼.

    public GameObject Option_Page; //옵션 페이지.

    public UILabel BG_Label; //배경음 레이블.

    public UISprite[] BG_Sprite; //배경음 스프라이트.

    public UILabel SF_Label; //효과음 레이블.

    public UISprite[] SF_Sprite; //효과음 스프라이트.



    public GameObject Ingame_Close; //마지막 대화 판 객체.
    public GameObject Ingame_Close_Shutter; //셔터 판 객체.
    public GameObject Ingame_Close_Character_Sprite; //캐릭터 판 객체.
    public GameObject Ingame_Close_Character_Talk; //캐릭터 대사 판 객체.
    public GameObject Ingame_Close_Skip_Button; //캐릭터 건너뛰기 판 객체.

    public GameObject Supervisor_Icon; //관리자 타입 글씨 판 객체.

    public GameObject Fog; //안개 판 객체.

    public GameObject Lightning; //번개 판 객체.

    public GameObject[] Rain; //비 판 객체.

    public GameObject[] Battery_IconList; //배터리 판 객체.

    public GameObject Iron_Button;
    public GameObject Iron_Door;

    public GameObject Tutorial_Event_00;

    public GameObject Language;

    public GameObject[] Option_SaveButtonList;
    public GameObject Infinity_UI;
    public UILabel Infinity_Honor;
    public Transform Infinity_Item_Grid;
    public GameObject Bonus_Energy_Bar;
}
