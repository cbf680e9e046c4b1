/*
 * Turns the Escape key, which Unity raises for the Android back button, into a call on the most
 * recently registered page handler. Pages add themselves with Register and remove themselves with
 * UnRegister. Update polls input each frame and passes each press on to InvokeAction. With no
 * handler registered, a first press shows a toast and a second press within about a second closes
 * the game. One instance, reached through Instance, survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using Mirenor.TalnoDex;

public class AndroidBackKeyListener : MonoBehaviour
{
    //手机返回键接收器

    float clickEscape = 0.0f;
    bool simalutionKeyBack = false;

    private static AndroidBackKeyListener instance;

    public static AndroidBackKeyListener Instance
    {
        get
        {
            return instance;
        }
    }


    /// <summary>
    /// Handlers are kept in registration order, and InvokeAction calls only the last one, so the
    /// newest page answers back first, like a stack.
    /// </summary>
    List<KeyValuePair<BasePage, System.Action>> CurActionPool = new List<KeyValuePair<BasePage, System.Action>>();

    private void Awake()
    {
        if (null != instance)
        {
            Destroy(instance);
        }

        instance = this;

        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// While true, both Update and InvokeAction return at once and back presses are ignored.
    /// </summary>
    private bool mlock = false;
    void Update()
    {
        if (mlock)
        {
            return;
        }
        // clickEscape is the time left, in seconds, to confirm exit; it counts down and is clamped
        // at 0. Example: the first press sets it to 1.0, so a second press within about a second
        // closes the game.
        if (clickEscape > 0.0f)
        {
            clickEscape -= Time.deltaTime;
            clickEscape = Mathf.Max(clickEscape, 0.0f);
        }
        if (Input.GetKeyDown(KeyCode.Escape) || simalutionKeyBack)
        {
            if (CurActionPool.Count <= 0)
            {
                if (clickEscape > 0.0f)
                {
                    UnityCallMobel.CloseGame();
                }
                // The toast and a new one-second window start only once the previous window has
                // run out, or on a simulated press.
                if (System.Math.Abs(clickEscape) < 0.01f || simalutionKeyBack)
                {
                    Mirenor.TalnoDex.FairyGUIEx.FairyGUIUtils.ShowToast(Mirenor.TalnoDex.I18n.I18nMgr.Localized("Click_Again_Exit"));
                    clickEscape = 1.0f;
                }
            }
            InvokeAction();
            simalutionKeyBack = false;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            // A tap anywhere cancels a pending exit confirmation.
            clickEscape = 0.0f;
        }
    }

    public void Register(Mirenor.TalnoDex.BasePage page, System.Action actionFunc)
    {
        CurActionPool.Insert(CurActionPool.Count, new KeyValuePair<Mirenor.TalnoDex.BasePage, System.Action>(page, actionFunc));
        Debug.Log("====================================");
        for (int i = 0; i < CurActionPool.Count; i++)
        {
            Debug.Log(CurActionPool[i].Key);
        }
        Debug.Log("====================================");

    }

    /// <summary>
    /// Only the first entry for the page is removed, so a page registered twice keeps one entry.
    /// </summary>
    public void UnRegister(Mirenor.TalnoDex.BasePage page)
    {
        for (int i = 0; i < CurActionPool.Count; i++)
        {
            if (page == CurActionPool[i].Key)
            {
                CurActionPool.RemoveAt(i);
                return;
            }
        }
    }

    public void InvokeAction()
    {
        if (mlock)
        {
            return;
        }
        Debug.Log("CurActionPool: " + CurActionPool.Count);
        if (CurActionPool.Count > 0)
        {
            CurActionPool[CurActionPool.Count - 1].Value.Invoke();
        }
    }
}
