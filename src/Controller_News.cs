using UnityEngine;

/// <summary>
/// One news entry: its data index, label, background and content sprite.
/// </summary>
public class Controller_News : MonoBehaviour
{
    public int Idx; //데이터 넘버.
    
    public UILabel m_Label; //데이터 레이블.

    public UISprite Background; //뉴스 배경.

    public UISprite Main; //뉴스 컨텐츠.
}
