using UnityEngine;

/// <summary>
/// Holds the result screen references, with separate buttons for normal and Infinity play.
/// </summary>
public class Controller_Result : MonoBehaviour
{
    public GameObject Result_Judge; //판정 판 객체.
    public UILabel Result_Judge_Text; //판정 레이블.
    public UISprite Result_Judge_Sprite; //판정 이미지.
    public GameObject Warning;
    public UISprite Result_Character;
    public UILabel Result_Label;

    public GameObject[] EventList; //이벤트.

    public GameObject Normal_Button; //노멀 버튼.
    public GameObject Infinity_Button; //인피니티 버튼.

    public GameObject Infinity_Store_Button;
}
