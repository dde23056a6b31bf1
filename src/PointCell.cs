/*
 * One attribute row of a point-allocation view. newNumber counts the points added to this row, and
 * parentView.surpPoints is the shared unspent pool, so each step moves exactly one point between
 * them. A tap moves one point through onClick. Holding a button, tracked by EventTriggerListener
 * down, up and exit flags, repeats the move in FixedUpdate after a delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointCell : MonoBehaviour
{

    public enum Attri_Type {
        STRENGTH_TYPE,
        AGILITY_TYPE,
        BRAIN_TYPE,
        STAMINA_TYPE
    }
    public Attri_Type attriType;
    public Button cutButton;
    public Button addButton;
    public Text newPointText;

    
    public ArrangePointView parentView;

    public int newNumber;

    void Awake()
    {
        cutButton.onClick.AddListener(CutAction);
        addButton.onClick.AddListener(AddAction);
        //增加
        EventTriggerListener.Get(addButton.gameObject).onDown = AddOnPointDown;
        EventTriggerListener.Get(addButton.gameObject).onUp = AddOnPointUp;
        EventTriggerListener.Get(addButton.gameObject).onExit = AddOnPointExit;
        //减少
        EventTriggerListener.Get(cutButton.gameObject).onDown = CutOnPointDown;
        EventTriggerListener.Get(cutButton.gameObject).onUp = CutOnPointUp;
        EventTriggerListener.Get(cutButton.gameObject).onExit = CutOnPointExit;

    }

    /// <summary>
    /// Zeroes only this row's count and label; parentView.surpPoints is not changed here.
    /// </summary>
    public void Reset()
    {
        newNumber = 0;
        newPointText.text = newNumber.ToString();
    }
    float AddlastIsDownTime;
    bool AddisDown;
    float CutlastIsDownTime;
    bool CutisDown;
    private float Addtimer;
    private float Cuttimer;
    /// <summary>
    /// Hold timing in seconds: repeats start 0.4 s after the press, and then one point moves each
    /// time the step timer reaches 0.1 s.
    /// </summary>
    private float delay = 0.4f;
    private float changetimer = 0.1f;

   void CutAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Nothing happens at zero; each point removed goes back to the shared pool.
        if (newNumber > 0)
        {
            newNumber--;
            parentView.surpPoints++;
            newPointText.text = newNumber.ToString();
        }
    }

    void AddAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Adds only while the shared pool has points, so the rows together never hand out more
        // than the pool held.
        if (parentView.surpPoints > 0)
        {
            newNumber++;
            parentView.surpPoints--;
            newPointText.text = newNumber.ToString();
        }
    }

    public void AddOnPointDown(GameObject ob)
    {
        AddisDown = true;
        AddlastIsDownTime = Time.time;
    }
    public void AddOnPointUp(GameObject ob)
    {
        AddisDown = false;
    }
    public void AddOnPointExit(GameObject ob)
    {
        AddisDown = false;
    }

    public void CutOnPointDown(GameObject ob)
    {
        CutisDown = true;
        CutlastIsDownTime = Time.time;
    }
    public void CutOnPointUp(GameObject ob)
    {
        CutisDown = false;
    }
    public void CutOnPointExit(GameObject ob)
    {
        CutisDown = false;
    }

    void FixedUpdate()
    {
        if (AddisDown)
        {
            // Time.deltaTime here is the fixed timestep, so with a 0.02 s step roughly five or six
            // fixed updates pass per point.
            if (Time.time - AddlastIsDownTime > delay)
            {
                if (parentView.surpPoints > 0)
                {
                    Addtimer += Time.deltaTime;
                    if (Addtimer >= changetimer)
                    {
                        newNumber++;
                        parentView.surpPoints--;
                        newPointText.text = newNumber.ToString();
                        Addtimer = 0f;
                    }
                }
                else
                {
                    // An empty pool ends the hold; the button has to be pressed again to resume.
                    AddisDown = false;
                }
            }
        }

        if (CutisDown)
        {
            if (Time.time - CutlastIsDownTime > delay)
            {
                if (newNumber > 0)
                {
                    Cuttimer += Time.deltaTime;
                    if (Cuttimer >= changetimer)
                    {
                        newNumber--;
                        parentView.surpPoints++;
                        newPointText.text = newNumber.ToString();
                        Cuttimer = 0f;
                    }
                }
                else
                {
                    // Reaching zero ends the hold, so the count never drops below 0.
                    CutisDown = false;
                }
            }
        }
    }

}
