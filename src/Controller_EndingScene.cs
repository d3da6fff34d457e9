/*
 * Holds inspector references to an object, a sprite and a label, with no behaviour.
 */
using UnityEngine;

public class Controller_EndingScene : MonoBehaviour
{
    public GameObject Quest;
    public UISprite Ending_Scene;
    public UILabel Name;
}
