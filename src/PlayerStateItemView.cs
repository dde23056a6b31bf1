/*
 * Fills the player stat panel from a PlayerStateMsg and runs three buff countdowns. Init copies
 * each stat string into its Text and shows each buff's description. For each buff with time left,
 * it draws the HH:MM:SS text at once and starts a once-per-second repeat. Each repeat method
 * decrements its own total, redraws the text through CountDown, and when the total reaches zero
 * shows 00:00:00 and cancels itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStateItemView : MVCBehavior
{
    public Text lifeText;

    public Text powerText;

    public Text energyText;

    public Text fiendishText;

    public Text killText;
    //被击杀数量
    public Text killedTex;

    public Text gongjiliText;

    public Text fangyuliText;

    public Text liliangText;

    public Text minjieText;

    public Text zhiliText;

    public Text nailiText;

    public Text zhaojiaText;

    public Text mingzhongText;

    public Text duoshanText;

    public Text baojiText;

    public Text fangyuLevelText;

    public Text yasuidajiText;

    public Text zhimingyijiText;

    public Text touqushengmingText;

    public Text touqufaliText;

    public Text shengminghuifuText;

    public Text falihuifuText;

    public Text suijishanghaiText;

    public Text diaoluojilvText;

    public Text ewaijinqianText;

    public Text relifeText;

    public Text remofaText;

    public Text frozendamage;

    public Text poisoningdamag;

    public Text frozenresistance;

    public Text poisoningresistance;

    public Text shiwuBuffText;

    public Text yaojiBuffText;

    public Text propBuffText;

    public Text wuligongjiText;
    public Text wulifangyuText;
    public Text mofagongjiText;
    public Text mofafangyuText;


    private void Add()
    {
        // Plays the button sound, then requests attribute point info from the player state proxy.
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestAttriPointInfo();
    }


    /// <summary>
    /// 使用世物buff倒计时总时间:秒
    /// </summary>
    int shiwubufftimetotal = 0;

    /// <summary>
    /// 使用妖祭buff倒计时总时间:秒
    /// </summary>
    int yaojibufftimetotal = 0;

    /// <summary>
    /// 使用道具buff倒计时总时间:秒
    /// </summary>
    int daojubufftimetotal = 0;

    /// <summary>
    ///使用世物buff倒计时 
    /// </summary>
    public Text shiwubuffcountdowntime;
    /// <summary>
    ///使用妖祭buff倒计时 
    /// </summary>
    public Text yaojibuffcountdowntime;
    /// <summary>
    ///使用道具buff倒计时 
    /// </summary>
    public Text daojubuffcountdowntime;

    /// <summary>
    /// Called every second through InvokeRepeating. With 1 second left, it decrements to 0 and
    /// shows 00:00:00; on the next tick it takes the else branch and cancels the repeat.
    /// </summary>
    void shiwubuffUpdateTimer()
    {
        if (shiwubufftimetotal > 0)
        {
            shiwubufftimetotal--;
            CountDown(shiwubufftimetotal, shiwubuffcountdowntime);
        }
        else
        {
            shiwubuffcountdowntime.text = "00:00:00";
            CancelInvoke("shiwubuffUpdateTimer");
        }
    }
    /// <summary>
    /// Uses the same per-second scheme as shiwubuffUpdateTimer, with the yaoji total and text.
    /// </summary>
    void yaojibuffUpdateTimer()
    {
        if (yaojibufftimetotal > 0)
        {
            yaojibufftimetotal--;
            CountDown(yaojibufftimetotal, yaojibuffcountdowntime);
        }
        else
        {
            yaojibuffcountdowntime.text = "00:00:00";
            CancelInvoke("yaojibuffUpdateTimer");
        }
    }
    /// <summary>
    /// Uses the same per-second scheme as shiwubuffUpdateTimer, with the daoju total and text.
    /// </summary>
    void daojubuffUpdateTimer()
    {
        if (daojubufftimetotal > 0)
        {
            daojubufftimetotal--;
            CountDown(daojubufftimetotal, daojubuffcountdowntime);
        }
        else
        {
            daojubuffcountdowntime.text = "00:00:00";
            CancelInvoke("daojubuffUpdateTimer");
        }
    }


    /// <summary>
    /// Splits a count of seconds into zero-padded hours, minutes and seconds by integer division.
    /// For example, 3725 gives 1, 2 and 5, shown as 01:02:05; hours above 99 print all their
    /// digits.
    /// </summary>
    private void CountDown(int timetotal, Text countdowntime)
    {
        //时
        int hour = Mathf.FloorToInt(timetotal / 3600);
        string hourantistop = hour < 10 ? "0" + hour.ToString() : hour.ToString();
        //分
        int minute = Mathf.FloorToInt((timetotal - hour * 3600) / 60);
        string minuteantistop = minute < 10 ? "0" + minute.ToString() : minute.ToString();
        // 秒
        int second = timetotal - (hour * 3600) - (minute * 60);
        string secondantistop = second < 10 ? "0" + second.ToString() : second.ToString();

        countdowntime.text = hourantistop + ":" + minuteantistop + ":" + secondantistop;
    }


    public void Init(PlayerStateMsg msg)
    {
        // Each stat is a string in the message and is shown exactly as received.
        lifeText.text = msg.shengming;

        powerText.text = msg.fali;

        energyText.text = msg.jingli;

        fiendishText.text = msg.liqizhi;

        killText.text = msg.killnumber;
        killedTex.text = msg.killednumber;

        gongjiliText.text = msg.chuanjia;//gongjili

        fangyuliText.text = msg.renxing;//fangyuli

        liliangText.text = msg.liliang;

        minjieText.text = msg.minjie;

        zhiliText.text = msg.zhili;

        nailiText.text = msg.naili;

        zhaojiaText.text = msg.zhaojia;

        mingzhongText.text = msg.mingzhong;

        duoshanText.text = msg.duoshan;

        baojiText.text = msg.baoji;

        fangyuLevelText.text = msg.fangyujibie;

        yasuidajiText.text = msg.yasuidaji;

        zhimingyijiText.text = msg.zhimingyiji;

        touqushengmingText.text = msg.touqushengming;

        touqufaliText.text = msg.touqufali;

        shengminghuifuText.text = msg.shengminghuifu;

        falihuifuText.text = msg.falihuifu;

        suijishanghaiText.text = msg.suijishanghai;

        diaoluojilvText.text = msg.diaoluojilv;

        ewaijinqianText.text = msg.ewaijinqian;

        relifeText.text = msg.relife;

        remofaText.text = msg.remofa;
        //言灵伤害
        frozendamage.text = msg.frozendamage;
        //恶痍伤害
        poisoningdamag.text = msg.poisoningdamage;
        //言灵抗性
        frozenresistance.text = msg.frozenresistance;
        //恶痍抗性
        poisoningresistance.text = msg.poisoningresistance;

        //世物buff
        shiwuBuffText.text = msg.shiwubuff.buffDesc;
        //妖祭buff
        yaojiBuffText.text = msg.yaojibuff.buffDesc;
        //道具buff
        propBuffText.text = msg.daojubuff.buffDesc;

        wuligongjiText.text = msg.wuligongji;
        wulifangyuText.text = msg.wulifangyu;
        mofagongjiText.text = msg.mofagongji;
        mofafangyuText.text = msg.mofafangyu;

        // Init cancels any running repeats before starting new ones, so calling Init again
        // keeps each countdown at one tick per second.
        shiwubufftimetotal = msg.shiwubuff.Time;
        yaojibufftimetotal = msg.yaojibuff.Time;
        daojubufftimetotal = msg.daojubuff.Time;
        CancelInvoke("shiwubuffUpdateTimer");
        CancelInvoke("yaojibuffUpdateTimer");
        CancelInvoke("daojubuffUpdateTimer");

        // A buff with time left shows its full time at once and first decrements one second later.
        // Zero or negative time leaves its countdown text empty.
        if (shiwubufftimetotal > 0)
        {
            CountDown(shiwubufftimetotal, shiwubuffcountdowntime);
            InvokeRepeating("shiwubuffUpdateTimer",1,1);
        }
        else
        {
            shiwubuffcountdowntime.text = string.Empty;

        }
        if (yaojibufftimetotal > 0)
        {
            CountDown(yaojibufftimetotal,yaojibuffcountdowntime);
            InvokeRepeating("yaojibuffUpdateTimer", 1, 1);
        }
        else
        {
            yaojibuffcountdowntime.text = string.Empty;
        }
        if (daojubufftimetotal > 0)
        {
            CountDown(daojubufftimetotal, daojubuffcountdowntime);
            InvokeRepeating("daojubuffUpdateTimer", 1, 1);
        }
        else
        {
            daojubuffcountdowntime.text = string.Empty;
        }
    }
}
