/*
 * A world-space head label that follows a target Transform and shows its name, level, health fill,
 * team mark and grade badges. Init configures every part from a MonsterHeadInfo. After that,
 * Update keeps the label above the target each frame and turned to match the camera. The label
 * returns itself to the ModelManager pool when the target goes inactive, and destroys itself when
 * the target reference is null. ChangeBlood updates the fill and, after a short delay, pools the
 * bars of other entities whose value reached zero or below.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ModelNameView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Common/HeadView/ModelNameView";
    public TextMesh modelNameText;
    public TextMesh lvText;
    public SpriteRenderer bloodImage;
    public GameObject bloodParent;

    public Transform followTransform;
    private float modelHeight;
    public SpriteRenderer teamMark;
    public SpriteRenderer boss;
    public SpriteRenderer jingying;
    public SpriteRenderer yinying;

    private Transform cameraTran;
    private Transform myTran;

    private string npcId;


    private void Awake()
    {
        myTran = transform;
        // Caches the main camera's transform once, so a later camera change is not picked up by
        // this label.
        cameraTran = UnityEngine.Camera.main.transform;
    }
    void Update()
    {
        if (followTransform != null)
        {
            if (followTransform.gameObject.activeInHierarchy)
            {
                // Sits 0.2 units above the model's given height. For example, a target at y=1 with
                // modelHeight 2 puts the label at y=3.2.
                myTran.position = new Vector3(followTransform.position.x, followTransform.position.y + modelHeight + 0.2f, followTransform.position.z);
                // Copying the camera rotation keeps the text facing the same way as the view.
                myTran.rotation = cameraTran.rotation;
            }
            else
            {
                // Pooling happens every frame for as long as the target stays inactive.
                ModelManager.Instance.Enqueue(PrefabPath, gameObject);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Init(MonsterHeadInfo info)
    {
        // All four badge sprites are switched off first, so a pooled label reused for another
        // target keeps no badge from its last use.
        teamMark.enabled = false;
        yinying.enabled = false;
        jingying.enabled = false;
        boss.enabled = false;
        followTransform = info.Target;
        modelHeight = info.ModelH;
        ShowMark(info.mGradeType);
        if (followTransform != null)
        {
            SetNameColor(info);
        }
        if (info.showBlood)
        {
            bloodParent.SetActive(true);
            ChangeBlood(info.currentHpPercent);
        }
        else
        {
            bloodParent.SetActive(false);
        }
        //该npc是玩家
        if (info.Target.GetComponent<NetPlayer>() != null)
        {
            // The level text is shown only when the target has a NetPlayer component; for every
            // other target it is cleared.
            lvText.text = string.Format("Lv.{0}", info.monsterLV);
        }
        else
        {
            lvText.text = null;
        }

        if (info.showTeam)
        {
            ShowTeamMark();
        }
        else
        {
            HiddenTeamMark();
        }
        // npcId is read by JudgeDie to keep the local player's own bar from being pooled at zero.
        npcId = info.NpcID;
    }


    /// <summary>
    /// Names use rich-text colour tags, except grades 2 to 4, which set the TextMesh colour and
    /// plain text. Grade 99 gets the same styling as an NPCTrigger target under grade -1.
    /// </summary>
    private void SetNameColor(MonsterHeadInfo info)
    {
        switch (info.mGradeType)
        {
            case -1://npc或野怪
                if (info.Target.GetComponent<NPCTrigger>() != null)
                {
                    string npcColor = "<color=#2eeeff>{0}</color>";
                    modelNameText.text = string.Format(npcColor, info.Name);
                    modelNameText.fontSize = 64;
                }
                else
                {
                    string monsterColor = "<color=#92FF00F0>{0}</color>";
                    modelNameText.text = string.Format(monsterColor, info.Name);
                }
                // Runs after the NPC or monster branch, so a target whose parent is named
                // "yu(Clone)" always ends with font size 74.
                if (info.Target.parent && info.Target.parent.name.Equals("yu(Clone)"))
                {
                    modelNameText.fontSize = 74;//蓝色鱼
                }

                break;
            case 1:
                ActiveOrOtherColor(info);
                break;
            case 2:
            case 3:
            case 4://boss
                modelNameText.color = Color.red;
                modelNameText.text = info.Name;
                break;
            case 99://npc
                string color = "<color=#2eeeff>{0}</color>";
                modelNameText.text = string.Format(color, info.Name);
                modelNameText.fontSize = 64;
                break;
            default:
                string otherColor = "<color=#92FF00F0>{0}</color>";
                modelNameText.text = string.Format(otherColor, info.Name);
                break;
        }
    }
    /// <summary>
    /// Monster types not listed here use the default monster name colour.
    /// </summary>
    private void ActiveOrOtherColor(MonsterHeadInfo info)
    {
        switch (info.monsterType)
        {
            case MonsterType.Beast://动物园怪物名红色10-5
            case MonsterType.BIRD://鸟圆
            case MonsterType.JHH://金红鹤
            case MonsterType.LOOKER://观察者
                string CARPColor = "<color=#ff4c00FF>{0}</color>";
                modelNameText.text = string.Format(CARPColor, info.Name);
                break;
            case MonsterType.BUGS://星空怪物名黄色
                string color = "<color=#F2FFBFFF>{0}</color>";
                modelNameText.text = string.Format(color, info.Name);
                break;
            case MonsterType.CW1:
            case MonsterType.CW2:
                string cowboyColor = "<color=#00F4FFFF>{0}</color>";
                modelNameText.text = string.Format(cowboyColor, info.Name);
                break;
            default:
                string otherColor = "<color=#92FF00F0>{0}</color>";
                modelNameText.text = string.Format(otherColor, info.Name);
                break;
        }
    }

    public void ChangeName(string name)
    {
        modelNameText.text = name;
    }
    public void ChangeBlood(float hp)
    {
        // StartCoroutine needs an active object, so the fill and the death check are skipped while
        // the label is hidden.
        if (base.gameObject != null && base.gameObject.activeSelf)
        {
            bloodImage.material.SetFloat("_Fill", hp);
            // Every call starts its own delayed check, using the hp value from that call.
            StartCoroutine(JudgeDie(hp));
        }
    }

    private IEnumerator JudgeDie(float hp)
    {
        yield return new WaitForSeconds(0.1f);
        // Bars of other entities are pooled 0.1 s after a value of 0 or below; the local player's
        // bar is kept.
        if (hp <= 0f && npcId != UserData.Instance.UserUniqueID)
        {
            ModelManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }
    }

    public void ChangeLv(int level)
    {
        int lv = level;
        lvText.text = string.Format("Lv.{0}", lv);
    }


    //设置队友标识
    public void ShowTeamMark()
    {
        teamMark.enabled=true;
    }
    public void HiddenTeamMark()
    {
        if (teamMark)
        {
            teamMark.enabled = false;
        }
    }
    /// <summary>
    /// Enables at most one badge, matching grades 2, 3 and 4. Every other grade leaves all badges
    /// off, since Init cleared them.
    /// </summary>
    private void ShowMark(int grade)
    {
        switch (grade)
        {
            case 2:
                yinying.enabled = true;
                break;
            case 3:
                jingying.enabled = true;
                break;
            case 4:
                boss.enabled = true;
                break;
        }
    }
}
