/*
 * Hides Target_GameObject or disables Target_Script after a delay in seconds, each on its own
 * coroutine. Afterwards, if Target is set, it is sent the message named in
 * Target_Active_functionName, and the object path also sets Target's game state to Play. Each path
 * has a busy flag, so calls made while its delay runs are ignored.
 */
using UnityEngine;
using System.Collections;

public class Controller_Active : MonoBehaviour
{
    public GameObject Target_GameObject;
    public Behaviour Target_Script;
    public GameObject Target;
    public string Target_Active_functionName;

    private Coroutine m_Coroutine;

    private bool check_Active_GameObject;
    private bool check_Active_Script;

    public void Active_GameObject(float timer)
    {
        // A second call during a pending delay is dropped, not queued or restarted.
        if (check_Active_GameObject == false)
        {
            StartCoroutine(active_GameObject(timer));
        }
    }

    private IEnumerator active_GameObject(float timer)
    {
        check_Active_GameObject = true;
        yield return new WaitForSeconds(timer);
        Target_GameObject.SetActive(false);
        if (Target != null)
        {
            Target.SendMessage(Target_Active_functionName);
            Target.GetComponent<GameManager_ControlCenter>().m_Game_State = GameManager_ControlCenter.Game_State.Play;
        }

        check_Active_GameObject = false;
    }
    public void Active_Script(float timer)
    {
        if (check_Active_Script == false)
        {
            StartCoroutine(active_Script(timer));
        }
    }

    private IEnumerator active_Script(float timer)
    {
        check_Active_Script = true;
        yield return new WaitForSeconds(timer);
        Target_Script.enabled = false;
        if (Target != null)
        {
            Target.SendMessage(Target_Active_functionName);
        }

        check_Active_Script = false;
    }

    public void DeActive()
    {
        this.gameObject.SetActive(false);
    }
}
