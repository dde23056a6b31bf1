/*
 * Confirmation form for putting goods up for sale. It checks the typed price and count and closes
 * itself through UIManager.Enqueue when they pass. It also closes through its close button or a
 * close-view event.
 */
using UnityEngine.UI;

public class HangSaleSureView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/HangSaleSureView";
    public Button closeButton;
    public Button SureButton;

    public Image iconImage;
    public Image gradeImage;
    public Text nameText;
    public Text perPrice;
    public InputField perPriceInput;
    public Text count;
    public InputField countInput;
    public Text packageCount;
    public Text prices;
    public Text serviceFee;

    void Start()
    {
        // Both inputs start at 1.
        perPriceInput.text = "1";
        countInput.text = "1";
        closeButton.onClick.AddListener(Close);
        SureButton.onClick.AddListener(Sure);
    }

    void Sure()
    {
        SoundManager.Instance.playTouchButtonSound();
        float price;
        // Checks run in order: price, then count, then stock. The first failure shows its own
        // float tip and stops.
        if (perPriceInput.text != null && float.TryParse(perPriceInput.text, out price))
        {
            int packageCountValue;
            if (countInput.text != null && int.TryParse(countInput.text, out packageCountValue))
            {
                // The count must be strictly below the stock number in packageCount, which is read
                // with int.Parse. With stock 5, a count of 3 closes the form, while a count of 5
                // shows the tip and resets the count to 1.
                if (packageCountValue < int.Parse(packageCount.text))
                {
                    UIManager.Instance.Enqueue(PrefabPath, gameObject);
                }
                else
                {
                    ViewUtil.ShowFloatTip(Localization.Instance["packagecountless"]);
                    countInput.text = "1";
                }
            }
            else
            {
                ViewUtil.ShowFloatTip(Localization.Instance["pleaseinputcount"]);
            }
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["pleaseinputprice"]);
        }
    }

    void Update()
    {
    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool isDeal = false;
        switch (eventtype)
        {
            // Handles only the close-view event and returns false for all others.
            case GameEventType.GAME_CLOSE_VIEW_EVENT:
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
                isDeal = true;
                break;
        }
        return isDeal;
    }
}
