/*
 * Shows BookManager's current book as not yet published: its localized name in the top bar, its
 * localized publish time as the title, and intro slides filling the page. The back button and back
 * key remove the page and show MainPage; the key listener is registered in OnShow and removed in
 * OnHide.
 */
using FairyGUI;
using UnityEngine;
using Mirenor.TalnoDex.FairyGUIEx;
using Mirenor.TalnoDex.I18n;
using Mirenor;
namespace Mirenor.TalnoDex
{
    public class UnPublishBookPage : BasePage
    {
        private GComponent _topCom;
        public UnPublishBookPage() { }

        protected override void OnShow()
        {
            _topCom = _rootCom.GetChild("top").asCom;
            _topCom.GetChild("button_back").onClick.Add(OnBack);
            FairyGUIUtils.UpdateTopLabel(_topCom, I18nMgr.Localized(Singleton<BookManager>.Instance.CurBookSd.Name));
            _rootCom.GetChild("title").asTextField.text = I18nMgr.Localized(Singleton<BookManager>.Instance.CurBookSd.PublishTime);
            // The slides sit at child index 1 and follow the root's size through the relation.
            GObject book = FairyGUIUtils.CreateObject("BookSlides", I18nMgr.Localized(Singleton<BookManager>.Instance.CurBookSd.IntroPageURL), _rootCom, 1);
            book.name = "book_slide";
            book.SetSize(_rootCom.width, _rootCom.height);
            book.AddRelation(_rootCom, RelationType.Size);
            Utils.RegisterBackKeyListener(this, OnBack);
        }

        protected void OnBack()
        {
            PageMgr.Instance.RemovePage(this);
            PageMgr.Instance.ShowPage<MainPage>();
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
        }
    }
}
