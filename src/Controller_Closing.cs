using UnityEngine;

public class Controller_Closing : MonoBehaviour {
    public UISprite RightSide; //우측 케릭터.
    public UISprite LeftSide; //좌측 케릭터.
    public UILabel TextLabel; //대사 레이블.
    public UILabel CharacterName; //케릭터 이름 레이블.
    public GameObject Next_Closing_Button; //다음 버튼.
    public GameObject Day_Closing_Talk; //타이핑 넘기기
    public GameObject Next_Day_Button; //다음날 버튼.

    public GameObject TypeWrite_Button; //타이핑 치는 넘기기 버튼.

    public GameObject[] ButtonList; //버튼.
    public UISprite[] SpriteList; //오브젝트.

    public GameObject Decision; //선택지.
    public GameObject[] Decision_ButtonList; //선택지 버튼.
    public UILabel[] Decision_UILabelList; //선택지 레이블.

    public GameObject Tutorial;

    public GameObject[] EventList; // 오프닝 연출.

    public void TypeWrite_Finish()
    {
        // Shows the whole line at once instead of waiting for the typing effect.
        TextLabel.GetComponent<TypewriterEffect>().Finish();
    }

    /// <summary>
    /// Hides the typing-skip button and shows the next button, so the next press moves the closing
    /// on.
    /// </summary>
    public void Closing_Button_Switch()
    {
        TypeWrite_Button.SetActive(false);
        Next_Closing_Button.SetActive(true);
    }
}
