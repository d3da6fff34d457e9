using UnityEngine;

//배경음과 효과음 플레이어.
public class GameManager_Sound : MonoBehaviour
{
    public AudioSource m_Audio_BG_Player; //배경음 플레이어.
    public AudioSource m_Audio_Effect_Player; //효과음 플레이어.
    public AudioClip[] m_AudioList_BG; //배경음 목록.
    public Transform Sound_Pool; //효과음 풀.

    //배경음을 번호로 재생.
    public void Audio_Play_BG(int playnumber)
    {
        m_Audio_BG_Player.clip = m_AudioList_BG[playnumber];
        m_Audio_BG_Player.Play();
    }

    //배경음을 이름으로 재생. "-" 는 그대로 둔다.
    public void Audio_Play_BG_String(string playName)
    {
        if (playName != "-")
        {
            for (int i = 0; i < m_AudioList_BG.Length; i++)
            {
                if (m_AudioList_BG[i].name == playName)
                {
                    Audio_Play_BG(i);
                    break;
                }
            }
        }
    }
}
