using UnityEngine;

//씬의 UI 참조를 모아두는 클래스.
public class GameManager_UI : MonoBehaviour
{
    public UITweener EnterPart; //화면 전환 효과.

    public GameObject Ingame; //인게임 판.
    public GameObject Door; //입구 문.
    public GameObject Event_Zombie_Touch; //좀비 터치 이벤트.
    public GameObject Info_News; //신문 판.
    public GameObject Infinity_Play_Button; //인피니티 버튼.

    public Controller_Title Title;
    public Controller_Gameopen GameOpen;
    public Controller_Openning Openning;
    public Controller_Closing Closing;
    public Controller_InfoConfirm Confirm;
    public Controller_Result Result;
    public Controller_Result_Day Result_Day;
    public Controller_GameEnd GameEnd;
    public Controller_Ingame_Tutorial Ingame_Tutorial;
    public Controller_Character Character;
    public Controller_InfoFly InfoFly;
    public Controller_InfoBook Book;

    public UISlider Timer; //타이머.
    public UISlider Nature_Slider; //평판.

    public UILabel Day_Label; //날짜 레이블.
    public UILabel People_Label; //인구 레이블.
    public UILabel People_Need_Label; //목표 인원 레이블.
    public UILabel Version; //버전 레이블.

    public Transform Quest_Grid; //질문 버튼 그리드.
    public Transform Info_News_Grid; //신문 그리드.

    public UISprite[] LanguageList; //언어 체크박스.

    public Spine.Unity.SkeletonAnimation Test_Character; //데이터 검사용 스파인.
}
