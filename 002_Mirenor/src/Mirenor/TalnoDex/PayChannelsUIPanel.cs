/*
 * A panel that lets the user pick Alipay or WeChat Pay for one goods id, which is set through
 * SetGoodsId before a button is pressed. Each button asks IAPNetWorkDispatcher to create an order
 * on that channel and then removes the panel. The back key, registered while the panel is shown,
 * removes it too.
 */
using FairyGUI;
using Mirenor.TalnoDex.IAP;
using Mirenor.TalnoDex.I18n;

namespace Mirenor.TalnoDex
{
    public class PayChannelsUIPanel : BasePage
    {
        public PayChannelsUIPanel()
        {
        }

        public override void Init()
        {
            _rootCom.GetChild("alipay_btn").onClick.Add(AliPayBtnEvent);
            _rootCom.GetChild("wechatpay_btn").onClick.Add(WechatPayBtnEvent);
        }

        /// <summary>
        /// _goodsId stays 0 unless SetGoodsId is called, and in that case 0 is sent with the order
        /// request.
        /// </summary>
        int _goodsId = 0;
        protected override void OnShow()
        {
            Utils.RegisterBackKeyListener(this, OnBack);
        }

        public void OnBack()
        {
            PageMgr.Instance.RemovePage<PayChannelsUIPanel>();
        }

        protected override void OnHide()
        {
            Utils.UnRegisterBackKeyListener(this);
        }

        public void SetGoodsId(int goodsId)
        {
            _goodsId = goodsId;
        }

        void WechatPayBtnEvent()
        {
            TalnoDex.SingletonComponent<IAPNetWorkDispatcher>.Instance.CreateProductOrder(_goodsId, PayChannel.Wechat);
            PageMgr.Instance.RemovePage(this);
        }

        void AliPayBtnEvent()
        {
            TalnoDex.SingletonComponent<IAPNetWorkDispatcher>.Instance.CreateProductOrder(_goodsId, PayChannel.AliPay);
            PageMgr.Instance.RemovePage(this);
        }


    }
}
