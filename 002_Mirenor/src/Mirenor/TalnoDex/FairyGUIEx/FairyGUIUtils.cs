using System;
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace Mirenor.TalnoDex.FairyGUIEx
{
    /// <summary>
    /// UI helpers: package loading (descriptions under Resources "UI/&lt;name&gt;"), object creation,
    /// and the Common package's toast and tip panels, which are put on top of GRoot.
    /// </summary>
    public static class FairyGUIUtils
    {
        const string CommonPackage = "Common";
        const float ToastSeconds = 2f;

        public static UIPackage AddPackage(string packageName)
        {
            UIPackage pkg = UIPackage.GetByName(packageName);
            return pkg ?? UIPackage.AddPackage("UI/" + packageName);
        }

        public static void RemovePackage(string packageName, bool allowDestroyingAssets)
        {
            if (UIPackage.GetByName(packageName) != null)
            {
                UIPackage.RemovePackage(packageName);
            }
        }

        public static void RemoveAllPackagesExcept(bool allowDestroyingAssets, params string[] except)
        {
            foreach (UIPackage pkg in UIPackage.GetPackages())
            {
                if (Array.IndexOf(except, pkg.name) < 0)
                {
                    RemovePackage(pkg.name, allowDestroyingAssets);
                }
            }
        }

        /// <summary>Creates pkg/res (loading the package if needed) and adds it to parent (at index, or last).</summary>
        public static GObject CreateObject(string packageName, string resName, GComponent parent = null, int index = -1)
        {
            AddPackage(packageName);
            GObject obj = UIPackage.CreateObject(packageName, resName);
            if (obj != null && parent != null)
            {
                if (index < 0 || index > parent.numChildren)
                {
                    parent.AddChild(obj);
                }
                else
                {
                    parent.AddChildAt(obj, index);
                }
            }
            return obj;
        }

        static GComponent ShowOnTop(string resName)
        {
            GComponent com = CreateObject(CommonPackage, resName).asCom;
            com.SetSize(GRoot.inst.width, GRoot.inst.height);
            com.AddRelation(GRoot.inst, RelationType.Size);
            com.sortingOrder = 2000;
            GRoot.inst.AddChild(com);
            return com;
        }

        static void SetText(GComponent com, string childName, string text)
        {
            GObject child = com.GetChild(childName);
            if (child == null)
            {
                return;
            }
            child.visible = !string.IsNullOrEmpty(text);
            child.text = text ?? string.Empty;
        }

        /// <summary>A short message (Common/Toast) that goes away after two seconds.</summary>
        public static GObject ShowToast(string text)
        {
            GComponent toast = ShowOnTop("Toast");
            toast.touchable = false;
            SetText(toast, "title", text);
            SingletonComponent<CoroutineHelper>.Instance.DelayInvoke(() => toast.Dispose(), ToastSeconds);
            return toast;
        }

        /// <summary>The AR page's hint (Common/ToastTips); the caller disposes it.</summary>
        public static GObject ShowToastTips()
        {
            GComponent tips = ShowOnTop("ToastTips");
            tips.touchable = false;
            return tips;
        }

        public static GObject ShowTipsPanel(string title, string content, string confirmText, string cancelText, EventCallback0 onConfirm, EventCallback0 onCancel = null)
        {
            return ShowTipsPanel(title, content, AlignType.Center, confirmText, cancelText, onConfirm, onCancel);
        }

        /// <summary>Common/TipsPanel: title, content, confirm and cancel buttons; either button closes it and then runs its action.</summary>
        public static GObject ShowTipsPanel(string title, string content, AlignType contentAlign, string confirmText, string cancelText, EventCallback0 onConfirm, EventCallback0 onCancel = null)
        {
            GComponent panel = ShowOnTop("TipsPanel");
            SetText(panel, "title", title);
            SetText(panel, "content", content);
            GTextField contentField = panel.GetChild("content") as GTextField;
            if (contentField != null)
            {
                contentField.align = contentAlign;
            }
            WireButton(panel, "confirm_btn", confirmText, onConfirm);
            WireButton(panel, "cancel_btn", cancelText, onCancel);
            return panel;
        }

        public static GObject ShowConfirmTipsPanel(string tips, EventCallback0 onConfirm = null)
        {
            return ShowConfirmTipsPanel(tips, null, onConfirm);
        }

        /// <summary>Common/ConfirmTipsPanel: title, content and one confirm button that closes it and then runs onConfirm.</summary>
        public static GObject ShowConfirmTipsPanel(string title, string content, EventCallback0 onConfirm = null)
        {
            GComponent panel = ShowOnTop("ConfirmTipsPanel");
            SetText(panel, "title", title);
            SetText(panel, "content", content);
            WireButton(panel, "confirm_btn", null, onConfirm);
            return panel;
        }

        static void WireButton(GComponent panel, string name, string title, EventCallback0 action)
        {
            GButton btn = panel.GetChild(name).asButton;
            if (!string.IsNullOrEmpty(title))
            {
                btn.title = title;
            }
            btn.onClick.Set(() =>
            {
                panel.Dispose();
                if (action != null)
                {
                    action();
                }
            });
        }

        /// <summary>Runs the field's text (or the given text) through the UBB parser.</summary>
        public static void UBBWith(GTextField textField, UBBParser parser, string text = null)
        {
            textField.text = parser.Parse(text ?? textField.text);
        }

        /// <summary>Keeps the object turning round its centre, one turn per `duration` seconds, until disposed.</summary>
        public static void LoopRotate(this GObject obj, float duration)
        {
            obj.SetPivot(0.5f, 0.5f);
            Spin(obj, duration);
        }

        static void Spin(GObject obj, float duration)
        {
            if (obj.isDisposed)
            {
                return;
            }
            obj.rotation = 0;
            obj.TweenRotate(360, duration).OnComplete(() => Spin(obj, duration));
        }

        /// <summary>Sets the title of a page's top bar.</summary>
        public static void UpdateTopLabel(GComponent topCom, string title)
        {
            GObject label = topCom.GetChild("title");
            if (label != null)
            {
                label.text = title;
            }
        }
    }
}
