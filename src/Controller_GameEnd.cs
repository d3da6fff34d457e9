using UnityEngine;

public class Controller_GameEnd : MonoBehaviour
{
    public GameObject End_Label; //엔딩 레이블.
    public GameObject End_Button; //엔딩 봉투 버튼.
    public UISprite RightSide; //우측 케릭터.
    public UISprite LeftSide; //좌측 케릭터.
    public UILabel TextLabel; //대사 레이블.
    public UILabel CharacterName; //케릭터 이름 레이블.
    public GameObject Next_Button; //다음 버튼.

    public GameObject TypeWrite_Button; //타이핑 치는 넘기기 버튼.

    public UISprite BG_Sprite; //배경.

    public UISprite Event_01; //이벤트 이미지.

    public void TypeWrite_Finish()
    {
        // Completes the typing effect right away.
        TextLabel.GetComponent<TypewriterEffect>().Finish();
    }

    /// <summary>
    /// Swaps the typing-skip button for the next button, so the next press moves on.
    /// </summary>
    public void Button_Switch()
    {
        TypeWrite_Button.SetActive(false);
        Next_Button.SetActive(true);
    }
}
