/*
 * Tip text that rises from the centre of its parent and returns itself to the UIManager pool after
 * LastTime seconds. Init sets both Text fields to the same string and colours only childText.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字飘动的UI，暂定飘红；飘蓝
/// </summary>
public class FloatingText : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Common/FloatingTip/FloatingText";

    public Text prentText;
    public Text childText;
    public float UpSpeed = 0.4f;
    public float LastTime = 6;
    private Transform MyTran;
    private float countTimer = 0;

    void Awake()
    {
        MyTran = transform;
    }

    public void Init(string contet, int n = 0)
    {
        countTimer = 0;
        prentText.text = contet;
        childText.text = contet;
        if (n == 0)
        {
            // n of 0 gives an orange tint (255, 80, 0); any other value gives green.
            Color col = new Color32(255, 80, 0, 255);
            childText.color = col;
        }
        else
        {
            childText.color = Color.green;
        }
        MyTran.localPosition = Vector3.zero;
        this.gameObject.SetActive(true);
    }

    void Update()
    {
        if(countTimer < LastTime)
        {
            // Rises by UpSpeed local units per frame, so speed depends on frame rate. x and z are
            // forced to zero.
            MyTran.localPosition = new Vector3(0, MyTran.localPosition.y + UpSpeed, 0);
            countTimer += Time.deltaTime;
        }
        else
        {
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
            // Runs once on the frame the object goes back to the pool.
            ViewUtil.ClearFloatResc();
        }
    }
}
