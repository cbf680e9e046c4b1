using UnityEngine;

public class Example : MonoBehaviour
{
    /// <summary>
    /// The key and channel are set here, before any GA call made from OnGUI.
    /// </summary>
    void Start()
    {
        // you need to set your own appkey and channelId
        Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");


        //debug mode
        Umeng.Analytics.SetLogEnabled(true);
    }


    /// <summary>
    /// Both buttons use the same level name, so each start is paired with its finish.
    /// </summary>
    void OnGUI()
    {
        //InitGA and SetLogEnabled should be called before this method is called
        if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel"))
        {
            //game begins
            Umeng.GA.StartLevel("your level name");
        }

        if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel"))
        {
            //game ends
            Umeng.GA.FinishLevel("your level name");
        }
    }
}
