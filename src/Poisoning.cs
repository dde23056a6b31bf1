/*
 * Applies a timed status to a target. It stores each skinned renderer's base material, adds a
 * pulsing overlay material for VFX 8012 or 8013, and starts the head countdown label. 8013 also
 * halves walk and attack speed. After existTime plus 0.5 s, or when the target dies,
 * BeforeEnqueVfx puts back the stored materials and, for 8013, resets both speeds to 1.
 */
using System.Collections;
using UnityEngine;

public class Poisoning : AbstractVfx {

    public HeadShowEffect headShowEffect;
    private AbstractNpc targetScript;
    private SkinnedMeshRenderer[] skinnedRenders;
    private Material res;
    private Material[] resMats;
    /// <summary>
    /// Shared by all instances and created once from the Resources asset the first time it is used.
    /// </summary>
    static Material poisoningMat;
    static Material frozendamageMat;
    protected float value = 0;
    public override void Attacker(Transform attacker)
    {
    }

    public static Material PoisoningMat
    {
        get
        {
            if (poisoningMat == null)
            {
                poisoningMat = (Material)Instantiate(Resources.Load<Material>("Materials/PoisoningMat"));
            }
            return poisoningMat;
        }
    }
    public static Material FrozendamageMat
    {
        get
        {
            if (frozendamageMat == null)
            {
                frozendamageMat = (Material)Instantiate(Resources.Load<Material>("Materials/FrozendamageMat"));
            }
            return frozendamageMat;
        }
    }

    /// <summary>
    /// Pulses alpha between 0 and 0.8 as the absolute value of cos(1.3·t) while keeping RGB; at t ≈
    /// 1.21 s the alpha is near 0. It loops until this object is deactivated.
    /// </summary>
    IEnumerator buttonAnimation(Material Mat, Color resColor)//中毒材质颜色动画,可修改，做为通用材质颜色动画
    {
        value = 0;
        while (true)
        {
            value += Time.deltaTime;
            Mat.SetColor(shaderColorName, new Color(resColor.r, resColor.g, resColor.b, 0.8f * Mathf.Abs(Mathf.Cos(value * 1.3f))));
            yield return null;
            if (!this.gameObject.activeSelf)
            {
                break;
            }
        }

    }
    public override void SetTarget(AbstractNpc target, float existTime)
    {

        skinnedRenders = target.transform.GetComponentsInChildren<SkinnedMeshRenderer>();

        // BeforeEnqueVfx indexes resMats by renderer position, so the target must keep the same
        // number of skinned renderers until the status ends.
        resMats = new Material[skinnedRenders.Length];
        for (int i = 0; i < skinnedRenders.Length; i++)
        {
            // Keeps each renderer's own base material so it can be given back later.
            res = skinnedRenders[i].material;
            resMats[i] = res;
        }
        transform.position = target.transform.position;
        // The label sits 0.5 above the model height, measured from the target's position.
        headShowEffect.transform.position = new Vector3(target.transform.position.x, 0.5f + target.transform.position.y + target.GetModelHight, target.transform.position.z);
        if (mVfxData.VFXID == 8012)
        {
            headShowEffect.timeText.color = new Color32(0, 255, 44, 255);
            headShowEffect.Init(attacker, Localization.Instance["poisoning"], Localization.Instance["poisoning"], existTime);
            for (int i = 0; i < skinnedRenders.Length; i++)
            {
                // Each renderer gets two slots, base then overlay, and the next line animates slot
                // 1, the overlay on that renderer.
                skinnedRenders[i].materials = new Material[] { resMats[i], PoisoningMat };
                StartCoroutine(buttonAnimation(skinnedRenders[i].materials[1], poisoningMat.GetColor(shaderColorName)));
            }
        }
        else if (mVfxData.VFXID == 8013)
        {
            headShowEffect.timeText.color = new Color32(251, 0, 255, 255);
            headShowEffect.Init(attacker, Localization.Instance["frozendamage"], Localization.Instance["frozendamage"], existTime);
            for (int i = 0; i < skinnedRenders.Length; i++)
            {
                skinnedRenders[i].materials = new Material[] { resMats[i], FrozendamageMat };
                StartCoroutine(buttonAnimation(skinnedRenders[i].materials[1], FrozendamageMat.GetColor(shaderColorName)));
            }
            // Walk and attack speed are halved only for 8013, and BeforeEnqueVfx restores them
            // only for that id.
            target.SetWalkSpeed(0.5f);
            target.attakerSpeed = 0.5f;

        }
        else
        {
            // Any other id gets only the poisoning label, with no overlay and no speed change.
            headShowEffect.Init(attacker,  Localization.Instance["poisoning"], Localization.Instance["poisoning"], existTime);
        }
        transform.parent = target.transform;

        targetScript = target;
        StartCoroutine(EnqueVfx(existTime + 0.5f));
    }
    static string shaderColorName = "_TintColor";

    /// <summary>
    /// Strips the overlay by leaving only each renderer's stored base material on it.
    /// </summary>
    protected override void BeforeEnqueVfx()
    {
        if (mVfxData.VFXID == 8013)
        {
            targetScript.SetWalkSpeed(1);
            targetScript.attakerSpeed = 1;
        }
       
            // The renderers are fetched again from the target, and each one is left with just its
            // stored base material.
            skinnedRenders = targetScript.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < skinnedRenders.Length; i++)
            {
                skinnedRenders[i].materials = new Material[] { resMats[i] };
            }
     

    }
    protected override void Update()
    {

        // Runs the check only while the target exists and is active.
        if (targetScript && targetScript.gameObject.activeSelf)
        {
            if (targetScript.isDie || (targetScript.NpcID == UserData.Instance.myPlayer.NpcID && UserData.Instance.CurrentHP == 0))
            {
                // Materials are restored here before the immediate return, so the overlay is
                // removed as soon as the target dies.
                BeforeEnqueVfx();
                StartCoroutine(EnqueVfx(0));
            }
        }
    }
}
