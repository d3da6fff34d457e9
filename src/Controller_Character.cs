using UnityEngine;
using Spine;

public class Controller_Character : MonoBehaviour
{
    public UISprite m_Character_Sprite; //케릭터 이미지.
    public GameObject m_TalkBox; //대사 텍스트 박스.
    public UILabel m_TalkBox_Label; //대사 텍스트.
    public GameObject m_TalkBox_Skip; //대사 넘기기.

    //스파인 데이터
    public Spine.Unity.SkeletonAnimation m_Skel; //케릭터 스파인 데이터
    public Spine.Unity.SkeletonAnimation m_Stalker_Skel; //스토커 스파인 데이터
    public Bone m_Bone; //케릭터 본데이터.

    //케릭터 스파인 적용.
    public void AnimationPlay(string animName, bool repeat)
    {
        m_Skel.state.SetAnimation(0, animName, repeat);
    }

    //케릭터 스파인 리플레이스.
    public void ReplaceSkel(string atlasName, string skinName)
    {
        // Clears the cached bone because it belonged to the replaced skeleton. Call SetBone again
        // afterwards.
        m_Bone = null;
        m_Skel.skeletonDataAsset = GameManager_ControlCenter.FindSkel(atlasName);
        // Initialize has to run before SetSkin so the skin is set on the new skeleton.
        m_Skel.Initialize(true);
        SetSkin(skinName);
        // Both the character and the stalker are sent back to order -1.
        SetOrder_Exit();
    }

    //스토커 스파인 
    public void AnimationPlay_S(string animName, bool repeat)
    {
        m_Stalker_Skel.state.SetAnimation(0, animName, repeat);
    }

    //스토커 스파인 리플레이스.
    public void ReplaceSkel_S(string atlasName, string skinName)
    {
        // m_Bone is cleared here too, although SetBone only searches m_Skel.
        m_Bone = null;
        m_Stalker_Skel.skeletonDataAsset = GameManager_ControlCenter.FindSkel(atlasName);
        m_Stalker_Skel.Initialize(true);
        // The stalker skin name is the given name plus "_S", for example "Boy" becomes "Boy_S".
        SetSkin_S(skinName + "_S");
    }

    //Order 순서 앞쪽으로.
    public void SetOrder_Enter()
    {
        m_Skel.GetComponent<MeshRenderer>().sortingOrder = 1;
        m_Stalker_Skel.GetComponent<MeshRenderer>().sortingOrder = 1;
    }

    //Order 순서 뒤쪽으로.
    public void SetOrder_Exit()
    {
        m_Skel.GetComponent<MeshRenderer>().sortingOrder = -1;
        m_Stalker_Skel.GetComponent<MeshRenderer>().sortingOrder = -1;
    }

    //스토커 웃기.
    public void AnimationPlay_S_Laugh()
    {
        AnimationPlay_S("Laugh", true);
    }

    //스토커 스킨 적용.
    public void SetSkin_S(string skinName)
    {
        m_Stalker_Skel.Skeleton.SetSkin(skinName);
        // Resets slots so attachments from the previous skin do not stay visible.
        m_Stalker_Skel.Skeleton.SetSlotsToSetupPose();
    }

    //케릭터 스킨 적용.
    public void SetSkin(string skinName)
    {
        m_Skel.Skeleton.SetSkin(skinName);
        m_Skel.Skeleton.SetSlotsToSetupPose();
    }

    //본 적용.
    public void SetBone(string name)
    {
        m_Bone = m_Skel.skeleton.FindBone(name);
    }
}
