/*
 * Drives the role-creation screen: choosing a hero, naming it, picking a server and sending the
 * create request. Events arrive through HandleEvent, and a hero choice loads that hero's show
 * model and updates the attribute and description child views found in Awake. Start picks a random
 * hero and a random name. MakeSureAction checks the server, its role count and the name length
 * before it calls AccountManager.createRole. The callback then either offers ten new names or
 * stores the new role and server in UserData and asks LoginProxy to register the account.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HeroShowViews : MVCBehavior
{
    public Button CloseBtn;
    public Button makeSuerButton;
    public Text makeSureText;

    public Button ChooseSeverBtn;
    public Text ChooseSeverText;
    public Text selectTip;

    public InputField InputName;
    public Button RandonNameBtn;
    public Text inName;
    public Text nameSet;
    /// <summary>
    /// Shared with ExitUserView, which hides its create-role button once a server already holds
    /// this many roles.
    /// </summary>
    public static int maxRoleCount = 10;
    private int index;
    private ServerView serverView;
    private HeroIconsView iconsScripte;
    private HeroAttriView attributionScripte;
    private HeroDescView descScript;
    public Transform heroAnchorTran;
    private GameObject currentHeroOb;
    private string currentHeroPath;
    private List<string> namelist = new List<string>();
    private int GetRandomNameListCount;
    public GameObject random10nameBK;
    public UIMultiScroller nameScroller;

    public Button change10name;
    public Button closerandom10nameBKBtn;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool ret = false;

        switch (eventtype)
        {
            case GameEventType.GAME_REQUEST_SERVERLIST_FINISH_EVENT:
                ShowServerView();
                ret = true;
                break;
            case GameEventType.GAME_SELECT_SERVER_EVENT:
                ShowRegInputView(data as string);
                ret = true;
                break;
            case GameEventType.GAME_LOGIN_CHOOSE_HERO_EVENT:
                index = (int)data;
                ShowChoosedHero(data);
                ret = true;
                break;
            case GameEventType.GAME_CHOOSE_SERVER_EVENT:
                {
                    CheckedOneServer();
                    ret = true;
                    break;
                }
            default:
                break;
        }
        return ret;
    }
    void CheckedOneServer()
    {
        ChooseSeverText.text = UserData.Instance.mSData.BusinessName;
    }

    private void ShowServerView()
    {
        // A new ServerView is loaded when none is held or the held one is inactive; otherwise the
        // existing one only refreshes its list.
        if(serverView == null || !serverView.isActiveAndEnabled)
        {
            UIManager.Instance.LoadUI("Prefabs/LoginViews/ServerView", (ui) =>
            {
                serverView = ui.GetComponent<ServerView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                serverView.ShowServerList();
            });
        }
        else
        {
            serverView.ShowServerList();
        }
    }

    private void ShowRegInputView(string msg)
    {
        UIManager.Instance.LoadUI("Prefabs/LoginViews/RegInputView", (GameObject ui) =>
        {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            RegInputView script = ui.GetComponent<RegInputView>();
            script.Init(msg);
        });
    }

    void ShowChoosedHero(object data)
    {
        index = (int)data;
        UserData.Instance.SetHeroIndex = index;
        PlayerHeroInfo info = DataManager.Instance.RetrivePlayerHeroInfo(index);
        // The old model goes back to ModelManager only after the new one has loaded, so the
        // previous hero stays on the anchor while loading.
        ModelManager.Instance.AsynLoadModel(info.ShowModelPath, (ob) =>
        {
            ob.transform.parent = heroAnchorTran;
            ob.transform.localPosition = Vector3.zero;
            ob.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            ob.GetComponent<AgentShowHero>().Init(info.ShowActionParamCount);
            if (currentHeroOb != null)
            {
                ModelManager.Instance.Enqueue(currentHeroPath, currentHeroOb);
            }
            currentHeroOb = ob;
            currentHeroPath = info.ShowModelPath;
        });
        // The attribute and description panels update at once, before the model has finished
        // loading.
        attributionScripte.ShowHeroAttri(info);
        descScript.ShowHeroDesc(info.OriginDesc, info.HeroName);
    }


    void Awake()
    {
        // Caps typed input at 10 characters; MakeSureAction separately checks a weighted length of
        // 3 to 10.
        InputName.characterLimit = 10;
        makeSureText.text = Localization.Instance["Makesure"];
        selectTip.text = Localization.Instance["SelectServer"];
        iconsScripte = GetComponentInChildren<HeroIconsView>();
        attributionScripte = GetComponentInChildren<HeroAttriView>();
        descScript = GetComponentInChildren<HeroDescView>();
        CloseBtn.onClick.AddListener(closeAction);
        InputName.onValueChanged.AddListener(InputNameChanged);
        makeSuerButton.onClick.AddListener(MakeSureAction);
        ChooseSeverBtn.onClick.AddListener(ChooseSever);
        SoundManager.Instance.PlayGroundMusic("Select_Charactor_Loop");
        RandonNameBtn.onClick.AddListener(GetNameAction);
        ChooseSeverText.text = UserData.Instance.mSData.BusinessName;

        nameSet.text = Localization.Instance["selectServerTips"];
        change10name.onClick.AddListener(GetNameAgain);
        random10nameBK.SetActive(false);
        closerandom10nameBKBtn.onClick.AddListener(closerandom10nameBK);
    }

    void InputNameChanged(string inputNameStr)
    {
        {
            // Spaces are stripped on each edit, so a typed or pasted ASCII space does not stay in
            // the name.
            InputName.text = InputName.text.Replace(" ", string.Empty);
        }
    }

    void Start()
    {
        // Picking a random icon raises the hero event, and GetName fills the name field, so the
        // screen opens with a hero and a name already set.
        iconsScripte.ShowRandomHero();
        GetName();
    }

    void closerandom10nameBK()
    {
        random10nameBK.SetActive(false);
    }

    void GetNameAction()
    {
        GetName();
    }

    private void GetName()
    {
        // With surnames loaded the name is a surname plus a given name; otherwise it is two given
        // names joined by a middle dot.
        if (randomName.RandomXing.Count > 0)
        {
            InputName.text = randomName.RandomXing[UnityEngine.Random.Range(1, randomName.RandomXing.Count)] + randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)];
        }
        else
        {
            InputName.text = randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)] + "·" + randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)];
        }
    }

    public void CurrentClickName(string CurrentClickName)
    {
        InputName.text = CurrentClickName;
    }

    /// <summary>
    /// Opens the ten-name panel if it is hidden and refills nameScroller with ten newly drawn
    /// names, replacing the earlier ten.
    /// </summary>
    private void GetNameAgain()
    {
        if(!random10nameBK.activeSelf)
        {
            random10nameBK.SetActive(true);
        }
        namelist.Clear();
        for (int i = 0; i < 10; i++)
        {
            namelist.Add(Getrandomname());
        }
        nameScroller.Clear();
        nameScroller.DataCount = 10;
        nameScroller.Init();
        nameScroller.UpdateListItem(namelist);
    }

    string Getrandomname()
    {
        if (randomName.RandomXing.Count > 0)
        {
            // With int arguments Range(1, 100) yields 1 to 99, so the values 1 to 59, 59 of the
            // 99, give a surname plus a given name, and the rest give two given names.
            int namenum = UnityEngine.Random.Range(1, 100);
            if (namenum < 60)
            {
                return randomName.RandomXing[UnityEngine.Random.Range(1, randomName.RandomXing.Count)] + randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)];
            }
            else
            {
                return randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)] + randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)];
            }
        }
        else
        {
            return randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)] + "·" + randomName.RandomName[UnityEngine.Random.Range(1, randomName.RandomName.Count)];
        }
    }

    /// <summary>
    /// Counts characters with those above code 128 counted twice, so "ab" gives 2 and two CJK
    /// characters give 4; the 3-to-10 rule in MakeSureAction uses this weighted count.
    /// </summary>
    public int GetNameLength(string name)
    {
        //count char
        if (name == null || name.Length == 0)
        {
            return 0;
        }
        int num = name.Length;
        int count = num;
        for (int i = 0; i < num; i++)
        {
            if (name[i] > 128)
            {
                count++;
            }
        }
        return count;
    }

    private void MakeSureAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // The checks run in order: a server must be chosen, it must hold fewer than maxRoleCount
        // roles, and then the name's weighted length must be 3 to 10. The first failed check shows
        // its tip and stops.
        if (string.IsNullOrEmpty(UserData.Instance.mSData.BusinessID))
        {
            ViewUtil.ShowFloatTip(Localization.Instance["createrolefloat4"]);
            return;
        }
        // BusinessID is stored as a string and parsed back into the int key used by the role
        // dictionary.
        if (AccountManager.Instance.GetSomeoneServerRoleDic[int.Parse( UserData.Instance.mSData.BusinessID)].Count >= maxRoleCount)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["createrolefloat1"]);
            return;
        }

        if (InputName.text == null || InputName.text==" ")
        {
            return;
        }
        int namelength = GetNameLength(InputName.text);
        if (namelength > 10)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["createrolefloat2"]);
            return;
        }
        if (namelength < 3)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["createrolefloat3"]);
            return;
        }

        // The server ID and hero index are sent as strings.
        AccountManager.Instance.createRole(InputName.text, UserData.Instance.mSData.BusinessID, UserData.Instance.HeroIndex.ToString(), createRolecallback);
    }

    void createRolecallback(string msg)
    {
        // These three specific reply strings mean the name was rejected: a tip is shown and the
        // ten-name panel opens with new suggestions.
        if (msg == "重复的用户名" || msg == "数据库操作错误" || msg == "false")
        {
            ViewUtil.ShowFloatTip(Localization.Instance["usernamerepeat"]);
            GetNameAgain();
        }
        else
        {
            // Any other reply is parsed as the new role's JSON. Its server_id picks the server
            // whose name, address, port and ID become the current business server.
            RoleMsg role = LitJson.JsonMapper.ToObject<RoleMsg>(msg);
            ServerInfo2 serverinfo = AccountManager.Instance.GetServerInfo2ByID(role.server_id);

            UserData.Instance.mSData.BusinessName = serverinfo.name;
            UserData.Instance.mSData.BusinessIP = serverinfo.ip;

            Debug.LogError("BusinessIP" + UserData.Instance.mSData.BusinessIP);

            UserData.Instance.mSData.BusinessPort = serverinfo.port;
            UserData.Instance.mSData.BusinessID = serverinfo.id.ToString();
            // A WalkPort still at 0 triggers an HTTP request for the port.
            if (UserData.Instance.mSData.WalkPort == 0)
            {
                NetManager.Instance.HttpGetPort();
            }
            UserData.Instance.CurrentRoleMsg = role;
            // The account is the role ID padded to seven digits, so ID 42 becomes "0000042", and
            // the password is set to that same string before registration.
            UserData.Instance.SetAccount(string.Format(role.id.ToString().PadLeft(7, '0')));
            UserData.Instance.Password = UserData.Instance.Account;
            UserData.Instance.UserName = role.name;

            ProxyManager.Instance.RetrieveProxy<LoginProxy>().RequestRegisterUsr(UserData.Instance.Account,
                                                                                UserData.Instance.Password);
        }
    }

    private void ChooseSever()
    {
        SoundManager.Instance.playTouchButtonSound();
        ShowServerView();
    }

    void closeAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Closing leaves role creation by loading the login scene.
        LoadSceneUtil.LoadScene("login");
    }
}
