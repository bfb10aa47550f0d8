/*
 * On the Android back button, marks the listener's event as received and jumps through
 * JumpScene.Jump with this scene and option.
 */
using UnityEngine;

public class JumpSceneAndroidBack : MonoBehaviour
{
    [SerializeField] JumpScene.SceneName sceneName;
    [SerializeField] string option;

    public void OnAndroidBackButton(AndroidBackListener listener)
    {
        listener.EventReceived = true;
        JumpScene.Jump(this.sceneName, this.option);
    }
}
