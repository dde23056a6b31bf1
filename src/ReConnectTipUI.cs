/*
 * Disconnection prompt. While enabled it shows the tip, hides the network waiting view and sets
 * the joystick speed to 0. Reconnect restores the joystick speed, logs the role in again and
 * connects the walk server, while relogin loads the login scene. RefreshView switches to the
 * waiting node for five seconds before the tip returns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ReConnectTipUI : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/CityView/ReConnectTipUI";
    public GameObject tipNode;
    public Button reconnectBtn;
    public Text rebcontnText;
    public Text reloginText;

    public Button reloginBtn;

    public GameObject waitNode;
    /// <summary>
    /// Holds the running wait coroutine; while it is non-null, RefreshView calls are ignored until
    /// YieldShowTipView finishes.
    /// </summary>
    private IEnumerator yieldShowEvent;

    public Text title;
    public Text desc;
    void Start()
    {
        reloginBtn.onClick.AddListener(ReLogin);
        reconnectBtn.onClick.AddListener(ReConnect);

        title.text = Localization.Instance["Tips"];
        desc.text = Localization.Instance["reconnectdesc"];
        reloginText.text = Localization.Instance["reloginText"];
        rebcontnText.text = Localization.Instance["rebtnText"];
    }
    void OnEnable()
    {
        ShowTip(true);
        ViewUtil.HiddenNetWaitingView();
        ETCJoystick jsitck = JoyStick.Instance.Getstick();
        if (jsitck != null)
        {
            jsitck.tmSpeed = 0;
        }
    }
    void ReLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        UserData.Instance.IsReConnect = true;
        LoadSceneUtil.LoadScene("login");
    }
    void ReConnect()
    {
        ETCJoystick jsitck = JoyStick.Instance.Getstick();
        // The speed is restored from UserData.stickMoveSpeed, undoing the 0 set in OnEnable; with
        // no stick there is nothing to restore.
        if (jsitck != null)
        {
            jsitck.tmSpeed = UserData.Instance.stickMoveSpeed;
        }
        SoundManager.Instance.playTouchButtonSound();
        UserData.Instance.IsReConnect = true;
        // The role logs in again on the new business connection; the reply (9) closes this prompt.
        ProxyManager.Instance.RetrieveProxy<LoginProxy>().RequestExitUserLogin(LoginType.Old, UserData.Instance.Account, UserData.Instance.Password);
        Debug.LogError("我的端口2  " + UserData.Instance.mSData.WalkPort);
        NetManager.Instance.ConnectWalkServer(UserData.Instance.mSData.BusinessIP, UserData.Instance.mSData.WalkPort);
    }

    public void RefreshView()
    {
        if (yieldShowEvent == null)
        {
            ShowTip(false);
            yieldShowEvent = YieldShowTipView();
            StartCoroutine(yieldShowEvent);
        }
    }

    IEnumerator YieldShowTipView()
    {
        yield return new WaitForSeconds(5f);
        ShowTip(true);
        yieldShowEvent = null;
    }

    /// <summary>
    /// true shows the tip and hides the waiting node, and false does the reverse, so exactly one of
    /// the two is active.
    /// </summary>
    private void ShowTip(bool tip)
    {
        tipNode.SetActive(tip);
        waitNode.SetActive(!tip);
    }
}
