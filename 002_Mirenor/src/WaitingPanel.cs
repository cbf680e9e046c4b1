/*
 * Waiting page whose img_waiting image is set spinning through LoopRotate during Init.
 */
using FairyGUI;
using Mirenor.TalnoDex;
using Mirenor.TalnoDex.FairyGUIEx;

public class WaitingPanel : BasePage
{
    private GImage waitingCom;

    public override void Init()
    {
        waitingCom = _rootCom.GetChild("img_waiting").asImage;
        FairyGUIUtils.LoopRotate(waitingCom, 4);
    }
}
