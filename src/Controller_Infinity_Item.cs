using UnityEngine;

/// <summary>
/// One item entry: its sprite, name label, count label and check mark.
/// </summary>
public class Controller_Infinity_Item : MonoBehaviour {
    public UISprite Item_Sprite; //아이템 스프라이트.
    public UILabel Item_Label; //아이템 레이블.
    public UILabel Item_Count_Label; //아이템 개수 레이블.
    public GameObject Item_Check; //아이템 체크.
}
