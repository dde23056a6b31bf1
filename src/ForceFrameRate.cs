/*
 * Sets the application's target frame rate from the serialized framerate field during Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ForceFrameRate : MonoBehaviour
{
    public int framerate;

    private void Awake()
    {
        Application.targetFrameRate = framerate;
    }

}
