using UnityEngine;

public class Controller_Openning : MonoBehaviour
{
    public UISprite RightSide; //우측 케릭터.
    public UISprite LeftSide; //좌측 케릭터.
    public UILabel TextLabel; //대사 레이블.

    public UILabel CharacterName; //케릭터 이름 레이블.

    public GameObject Next_Openning_Button; //다음 버튼.

    public GameObject TypeWrite_Button; //타이핑 치는 넘기기 버튼.

    public GameObject[] EventList; // 오프닝 연출.

    public UILabel Event_00_Label;
    public UISprite Event_00_Background;
    public UISprite Event_00_Image;

    public UISprite Event_01_Image;//스토커 이미지.

    public GameObject Decision; //선택지.
    public GameObject[] Decision_ButtonList; //선택지 버튼.
    public UILabel[] Decision_UILabelList; //선택지 레이블.

    public GameObject Skip_Button; // 스킵버튼.

    public void TypeWrite_Finish()
    {
        // Shows the full line right away.
        TextLabel.GetComponent<TypewriterEffect>().Finish();
    }

    /// <summary>
    /// Hides the typing-skip button and shows the next button, so the next press moves the opening
    /// on.
    /// </summary>
    public void Openning_Button_Switch()
    {
        TypeWrite_Button.SetActive(false);
        Next_Openning_Button.SetActive(true);
    }
}
