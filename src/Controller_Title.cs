/*
 * Holds a single label reference set in the inspector, with no behaviour.
 */
using UnityEngine;

public class Controller_Title : MonoBehaviour
{
    public UILabel m_label;
}
