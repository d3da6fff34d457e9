/*
 * Plays one clip from m_AudioList_Effect, chosen by index or by clip name. It activates this
 * object for playback and deactivates it once the clip's length has passed.
 */
using UnityEngine;

public class Controller_Audio : MonoBehaviour
{
    public AudioSource m_Audio_Effect_Player;
    public AudioClip[] m_AudioList_Effect;

    public void Audio_Play_Effect(int playnumber)
    {
        // -1 means play nothing; any other value must be a valid index into the array.
        if (playnumber != -1)
        {
            this.gameObject.SetActive(true);
            m_Audio_Effect_Player.clip = m_AudioList_Effect[playnumber];
            m_Audio_Effect_Player.Play();
            // Cancelling first makes each new clip restart the timer, so an earlier, shorter clip
            // cannot switch the object off mid-play.
            CancelInvoke("Active_Off");
            Invoke("Active_Off", m_AudioList_Effect[playnumber].length);
        }
    }

    public void Audio_Play_Effect_String(string playName)
    {
        if (playName != "-")
        {
            for (int j = 0; j < m_AudioList_Effect.Length; j++)
            {
                if (m_AudioList_Effect[j].name == playName)
                {
                    this.gameObject.SetActive(true);
                    m_Audio_Effect_Player.clip = m_AudioList_Effect[j];
                    m_Audio_Effect_Player.Play();
                    CancelInvoke("Active_Off");
                    Invoke("Active_Off", m_AudioList_Effect[j].length);
                    break;
                }
            }
        }
    }

    private void Active_Off()
    {
        this.gameObject.SetActive(false);
    }
}
