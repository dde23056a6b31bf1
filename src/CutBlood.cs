/*
 * Floating damage or status text that pops over a target, then returns itself to the ModelManager
 * pool. Init sets the text, colour, start position and scale; Update turns the text to face the
 * main camera and runs a fixed timeline keyed on countTimer. The steps change position or scale by
 * set amounts each frame, so how far the text moves depends on frame rate.
 */
using UnityEngine;
/// <summary>
/// 模型移动的 伤血时间
/// </summary>
public class CutBlood : MonoBehaviour
{

    public const string PrefabPath = "Prefabs/Common/HeadView/CutBlood";

    public EasyFontTextMesh bloodText;

    const float LastTime = 0.2f;
    private Transform meshTran;
    private Transform cameraTran;
    float leftSpeed = -0.04f;
    private float countTimer;

    void Awake()
    {
        meshTran = transform;
        // The camera transform is cached once, so the text faces whichever camera was main at
        // creation.
        cameraTran = Camera.main.transform;
    }
    void Update()
    {
        countTimer += Time.deltaTime;

        meshTran.rotation = cameraTran.rotation;

        // Timeline: 0 to 0.2 s moves up-left and grows, 0.2 to 0.3 s holds, 0.3 to 0.6 s shrinks,
        // 0.6 to 0.7 s drifts up, and after that the object goes back to the pool.
        if (countTimer < LastTime)
        {     
            meshTran.localPosition = meshTran.localPosition + new Vector3(-1, 1, 0) * 0.05f;
            meshTran.localScale = meshTran.localScale + Vector3.one * 0.05f;
        }
        else if (countTimer >= LastTime && countTimer < 0.3f)
        {
            meshTran.localPosition = meshTran.localPosition;
        }
        else if (countTimer >= 0.3f && countTimer < 0.6f)
        {
            meshTran.localScale = meshTran.localScale - Vector3.one * 0.02f;
        }
        else if(countTimer >= 0.6f && countTimer < 0.7f)
        {
            meshTran.localPosition = meshTran.localPosition + new Vector3(0, 0.005f, 0);
        }
        else
        {
            ModelManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }

    }

    /// <summary>
    /// The target must have an AbstractNpc component, which gives the spawn position. Resetting
    /// countTimer restarts the timeline on a pooled object.
    /// </summary>
    public void Init(BloodInfo info)
    {
        AbstractNpc npc = info.Target.GetComponent<AbstractNpc>();

        countTimer = 0;

        // With no content the number is shown. Damage to the object tagged Player is always red;
        // other targets use the colours in info.
        if (string.IsNullOrEmpty(info.content))
        {
            bloodText.Text = info.BloodNumber.ToString();

            if (info.Target.gameObject.CompareTag("Player"))
            {
                bloodText.FontColorTop = Color.red;
                bloodText.FontColorBottom = Color.red;
            }
            else
            {
                bloodText.FontColorTop = info.topColor;
                bloodText.FontColorBottom = info.bottomColor;
            }

            meshTran.position = npc.GetCutbloodintQueue();
        }
        else
        {
            if (info.Target.gameObject.CompareTag("Player"))
            {
                bloodText.FontColorTop = info.topColor;
                bloodText.FontColorBottom = info.bottomColor;
            }
            else
            {
                bloodText.FontColorTop = info.topColor;
                bloodText.FontColorBottom = info.bottomColor;
            }

            bloodText.Text = info.content;

            meshTran.position = npc.GetCutbloodintQueue();

            
        }


        // Resets scale after earlier growth and shrinking, e.g. textTimes 1.5 gives 0.4 × 1.5 =
        // 0.6.
        meshTran.localScale = Vector3.one * 0.4f * info.textTimes;
        
       
    }


}

public struct BloodInfo
{
    //掉血者
    public Transform Target;
    //h值
    public float ModelH;
    //掉血值
    public int BloodNumber;
    public string content;
    public Color topColor;
    public Color bottomColor;
    public float textTimes;
    //序号
    public int Index;

    /// <summary>
    /// Leaving c null makes Init show BloodNumber instead of text.
    /// </summary>
    public BloodInfo(Transform target, int index, float h, int blood, Color Color1, Color Color2, float times, string c = null)
    {
        Target = target;
        Index = index;
        ModelH = h;
        BloodNumber = blood;
        topColor = Color1;
        bottomColor = Color2;

        textTimes = times;
        content = c;
    }
}
