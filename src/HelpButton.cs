/*
 * Plays a short grow animation on a help button and then opens or refreshes a HelpView for
 * explainType. The view is positioned under the parent RoleAttriView.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 帮助按钮类
/// </summary>
public class HelpButton : MonoBehaviour {
    public ExplainType explainType;

    Transform midTran;

    float value = 0f;

    HelpView helpView;
    void Start() {
        // Requires a RoleAttriView above this object. Without one, GetComponentInParent returns
        // null and reading .transform throws.
        midTran = GetComponentInParent<RoleAttriView>().transform;
        gameObject.GetComponent<Button>().onClick.AddListener(() => {
            if (gameObject.activeSelf)
                StartCoroutine(buttonAnimation());
        });
    }

    IEnumerator buttonAnimation() {
        SoundManager.Instance.playTouchButtonSound();
        // Each click restarts the counter at 0. Coroutines from rapid clicks all write this one
        // shared field.
        value = 0;
        while (true) {
            // Scale grows by deltaTime times 10 each frame. At 60 fps that is about 0.167 per
            // frame, giving scales of about 1.17, 1.33 and 1.5. The check after the yield then
            // snaps the scale back to 1 and opens the help view.
            transform.localScale = Vector3.one + Vector3.one * (value += Time.deltaTime * 10);
            yield return null;
            if (value >= 0.5f) {
                transform.localScale = Vector3.one;
                helpAction();
                break;
            }
        }
    }
    private void helpAction() {
        // Loads a new HelpView when none is active, otherwise reuses the active one and points it
        // at the new type.
        if (helpView == null || !helpView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI(HelpView.PrefabPath, delegate(GameObject ui) {
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                helpView = ui.GetComponent<HelpView>();
                helpView.Init(explainType);
            });
        } else {
            helpView.Init(explainType);
        }
    }

    void Update() {
    }
}
