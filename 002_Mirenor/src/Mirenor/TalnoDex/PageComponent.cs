/*
 * Abstract piece of UI that a BasePage hosts and can swap at runtime. Create builds the package
 * item named by PackageInfo under the page root, sizes it to follow that root, and then calls
 * OnCreate. Destroy calls OnDestroy and then disposes that UI.
 */
using System.Collections.Generic;
using FairyGUI;
using Mirenor.TalnoDex.FairyGUIEx;

namespace Mirenor.TalnoDex
{
    public abstract class PageComponent
    {
        protected GComponent _rootCom;
        public BasePage Page { get; set; }
        public GComponent RootCom { get { return _rootCom; } }

        public void Create()
        {
            // With an empty package or item name no UI is built and _rootCom stays null, but
            // OnCreate still runs.
            if (!string.IsNullOrEmpty(PackageInfo.Key) && !string.IsNullOrEmpty(PackageInfo.Value))
            {
                GObject com = FairyGUIUtils.CreateObject(PackageInfo.Key, PackageInfo.Value, Page.root);
                com.SetSize(Page.root.size.x, Page.root.size.y);
                com.AddRelation(Page.root, RelationType.Size);
                _rootCom = com.asCom;
            }

            OnCreate();
        }

        public void Destroy()
        {
            OnDestroy();
            if (_rootCom != null)
            {
                _rootCom.Dispose();
            }
        }

        protected abstract KeyValuePair<string, string> PackageInfo { get; }
        protected virtual void OnCreate() {}
        protected virtual void OnDestroy() {}
    }
}
