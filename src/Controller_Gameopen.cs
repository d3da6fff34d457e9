using UnityEngine;

public class Controller_Gameopen : MonoBehaviour {
    public GameObject GameTutorial;
    public GameObject GameTitle;
    public GameObject GameText;
    public GameObject GameStart_Label;

    public GameObject Game_Logo;
    public GameObject New_Game_Button;
    public GameObject Continue_Game_Button;
    public GameObject Next_Tutorial_Button;

    public UILabel Character_Name; //케릭터 이름.
    public UILabel TextLabel; //대사 텍스트.

    public GameObject TypeWrite_Button; //타이핑 치는 넘기기 버튼.

    public UISprite Background_Sprite;
    public UISprite[] SpriteList;

    public GameObject LoadDataList;     //LoadData 판겍체.
    public UILabel[] TextList;          //LoadData 레이블.
    public UILabel Load_Title;          //LoadData 타이틀 레이블.

    public GameObject Ending_Book; // 엔딩북 판 객체.

    public GameObject Ending_Collect; // 엔딩 콜렉션.

    public GameObject Ending_Right_Arrow; // 엔딩 판 오른쪽 버튼.
    public GameObject Ending_Left_Arrow; // 엔딩 판 왼쪽 버튼.

    public Transform Ending_Pool;

    public GameObject Connect_Internet;
    /// <summary>
    /// Completes the typing effect so the full line appears.
    /// </summary>
    public void TypeWrite_Finish()
    {
        TextLabel.GetComponent<TypewriterEffect>().Finish();
    }

    /// <summary>
    /// Hides the typing-skip button and shows the next-tutorial button, so the next press moves the
    /// tutorial on instead of finishing text.
    /// </summary>
    public void Gameopen_Button_Switch()
    {
        TypeWrite_Button.SetActive(false);
        Next_Tutorial_Button.SetActive(true);
    }
}
