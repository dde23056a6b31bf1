/*
 * Drives the loading scene: Awake releases the UI, sound, model and VFX managers, shows a random
 * localized tip and starts the loading music, then a coroutine loads LoadSceneUtil.NextSceneName
 * in the background while a slider and percentage text count up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Loadscene : MonoBehaviour
{

    public Slider slider;
    public Image loadImage;
    public Text tipText;
    private AsyncOperation asyncOperate;
    public Text progressText;
    void Awake()
    {
        UIManager.Instance.Release();
        // 关闭背景音乐
        SoundManager.Instance.CloseBgMusic();
        SoundManager.Instance.Release();

        ModelManager.Instance.Release();

        VFXManager.Instance.Release();

        slider.value = 0f;
        // Range(0, 8) excludes 8, so the key runs from loadTips1 to loadTips8.
        int rdm = UnityEngine.Random.Range(0, 8) + 1;
        string key = "loadTips" + rdm.ToString();
        tipText.text = Localization.Instance[key];

        SoundManager.Instance.PlayGroundMusic("loadingSence");
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1f);
        int displayProgress = 0;
        int toProgress = 0;
        asyncOperate = SceneManager.LoadSceneAsync(LoadSceneUtil.NextSceneName);
        // With activation held back, progress stops at 0.9, which ends the first loop; the display
        // then fills to 100 before activation is allowed.
        asyncOperate.allowSceneActivation = false;

        while (asyncOperate.progress < 0.9f)
        {
            toProgress = (int)(asyncOperate.progress * 100);
            // The display climbs one percent per frame toward the real progress, e.g. progress
            // 0.45 lets it reach 45.
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }

        asyncOperate.allowSceneActivation = true;

    }
    private void SetLoadingPercentage(int prog_value)
    {
        slider.value = prog_value / 100f;
        progressText.text = string.Format("{0}%", prog_value);
    }
}
