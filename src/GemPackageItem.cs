/*
 * Plays a short pop on a gem cell when it is tapped, then sends the gem's look command and passes
 * the gem to ChooseGem on a parent object.
 */
using System.Collections;
using UnityEngine;

public class GemPackageItem : PackageItem
{
    protected override IEnumerator buttonAnimation()
    {
        SoundManager.Instance.PickUpGoodsSound();
        value = 0;
        while (true)
        {
            iconButton.transform.localScale = Vector3.one + Vector3.one * (value += Time.deltaTime * 10.0f);
            yield return null;
            // The scale grows by 10 per second, so 0.5 is reached after about 0.05 seconds. The
            // check comes after the yield, so the grown scale shows for at least one frame.
            if (value >= 0.5f)
            {
                iconButton.transform.localScale = Vector3.one;
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(gInfo.lookCommand);
                SendMessageUpwards("ChooseGem", gInfo);

                break;
            }
        }
    }
}
