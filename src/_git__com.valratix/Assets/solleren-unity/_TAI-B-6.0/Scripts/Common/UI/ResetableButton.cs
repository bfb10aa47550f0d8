/*
 * Lets other code rerun UIButton's OnInit through a public method.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button")]
public class ResetableButton : UIButton
{

    public void ForceReset()
    {
        OnInit();
    }


}
