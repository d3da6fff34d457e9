using UnityEngine;

/// <summary>
/// Holds the labels and objects for the daily result summary.
/// </summary>
public class Controller_Result_Day : MonoBehaviour
{
    public UILabel Info_People_Pass; //인간 승인 명수 레이블.
    public UILabel Info_People_Fail; //인간 거절 명수 레이블.

    public UILabel Info_Zombie_Pass; //좀비 승인 명수 레이블.
    public UILabel Info_Zombie_Fail; //좀비 거절 명수 레이블.

    public UILabel Info_Left; //남은 입국자 명수 레이블.
    public UILabel Info_Need; //목표 입국자 명수 레이블.

    public GameObject Info_Result_Title; //제목 판 객체.
    public GameObject Info_Next_Button; //다음 버튼 객체.
    public GameObject Stamp; //도장.
    public UILabel Info_Bonus; //목표치 초과시 보너스 명예.

    public GameObject Connect_Internet;

    public UILabel Info_Honor;
    public GameObject Infinity_Score;
    public GameObject Continue_AD;

    public GameObject Connect_Internet_Continue;
    /// <summary>
    /// Only shows the next button. Nothing in this class hides it again.
    /// </summary>
    public void Button_Active()
    {
        Info_Next_Button.SetActive(true);
    }
}
