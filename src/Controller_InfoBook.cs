using UnityEngine;
using Spine;

public class Controller_InfoBook : MonoBehaviour
{
    public UILabel Description; //인포 설명 레이블.

    public UILabel Description_02; //인포 설명 레이블. 두번째 줄

    public Spine.Unity.SkeletonAnimation m_Skel; //스파인 데이터.

    public Spine.Unity.SkeletonAnimation m_Skel_02; //스파인 데이터.

    public Bone m_Bone; //스파인 본데이터.

    public GameObject LeftButton; //왼쪽 버튼.

    public GameObject RightButton; //오른쪽 버튼.

    public UISprite[] Info_Fly_SpriteList; //초파리 상태창 스프라이트.

    public UILabel[] Info_Fly_LabelList; //초파리 상태창 레이블.

    public GameObject Info_Fly; // 초파리 상태창.
    public GameObject Info_Zombie; // 좀비 상태창.

    public GameObject Info_Zombie_Button;
    public GameObject Info_Fly_Button;

    //도감 스파인을 적용.
    public void AnimationPlay(string animName, bool repeat)
    {
        m_Skel.state.SetAnimation(0, animName, repeat);
    }

    //도감 스파인 새로고침.
    public void ReplaceSkel(string atlasName, string skinName, int pageNumber = 0)
    {
        // The bone is cleared for either page, but SetBone only searches m_Skel.
        m_Bone = null;
        if (pageNumber == 0)
        {
            m_Skel.skeletonDataAsset = GameManager_ControlCenter.FindSkel(atlasName);
            // Initialize before SetSkin so the skin is applied to the newly loaded data.
            m_Skel.Initialize(true);
            SetSkin(skinName, 0);
        }
        else
        {
            m_Skel_02.skeletonDataAsset = GameManager_ControlCenter.FindSkel(atlasName);
            m_Skel_02.Initialize(true);
            // pageNumber is passed through unchanged, so the same skeleton is used for the skin.
            SetSkin(skinName, pageNumber);
        }
    }

    //도감 스파인 스킨 적용.
    public void SetSkin(string skinName, int pageNumber = 0)
    {
        if (pageNumber == 0)
        {
            m_Skel.Skeleton.SetSkin(skinName);
            // Resets slots so attachments from the previous skin are dropped.
            m_Skel.Skeleton.SetSlotsToSetupPose();
        }
        else
        {
            m_Skel_02.Skeleton.SetSkin(skinName);
            m_Skel_02.Skeleton.SetSlotsToSetupPose();
        }
    }

    //도감 스파인 본 적용.
    public void SetBone(string name)
    {
        m_Bone = m_Skel.skeleton.FindBone(name);
    }
}
