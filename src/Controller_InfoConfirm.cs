using UnityEngine;

/// <summary>
/// Holds references for the info panel, the paper, and the Infinity info and store views. It has no
/// logic.
/// </summary>
public class Controller_InfoConfirm : MonoBehaviour
{
    public GameObject Info; //인포 판.

    public UISprite[] Info_Sprite; //인포 스프라이트.

    public UILabel[] Info_Label; //인포 레이블.

    public GameObject Paper; //종이.

    public UILabel Paper_Label; //종이 레이블.
    public UISprite Paper_Sprite; //종이 스프라이트.

    public GameObject Info_OpenButton; //인포 오른쪽 버튼.

    public GameObject Infinity_Info; //인피니티 인포.
    public Transform Infinity_InfoIcon_Parent; //인피니티 인포.
    public GameObject Infinity_Store; //인피니티 스토어.
    public Transform Infinity_Store_Grid; //인피니티 스토어.
    public UILabel Infinity_Honor; //인피니티 명예.
}
