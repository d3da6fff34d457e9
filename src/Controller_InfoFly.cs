using UnityEngine;
using Spine;

public class Controller_InfoFly : MonoBehaviour
{
    public UISprite Character;//대상 캐릭터.

    public UILabel InfoLabel;//말풍선 라벨.

    //스파인 데이터.
    public Spine.Unity.SkeletonAnimation m_Skel;

    //스파인 본 데이터.
    public Bone m_Bone;

    //초파리 스파인 적용.
    public void AnimationPlay(string animName, bool repeat)
    {
        m_Skel.state.SetAnimation(0, animName, repeat);
    }

    //초파리 스파인 새로고침.
    public void ReplaceSkel(string atlasName, string skinName)
    {
        // Clears the bone taken from the old skeleton. Call SetBone again after this.
        m_Bone = null;
        m_Skel.skeletonDataAsset = GameManager_ControlCenter.FindSkel(atlasName);
        // Must run before SetSkin so the skin is set on the new data.
        m_Skel.Initialize(true);
        SetSkin(skinName);
    }

    //초파리 스파인 스킨 적용.
    public void SetSkin(string skinName)
    {
        m_Skel.Skeleton.SetSkin(skinName);
        // Resets slots so the old skin's attachments do not stay.
        m_Skel.Skeleton.SetSlotsToSetupPose();
    }

    //초파리 스파인 본 적용.
    public void SetBone(string name)
    {
        m_Bone = m_Skel.skeleton.FindBone(name);
    }
}
