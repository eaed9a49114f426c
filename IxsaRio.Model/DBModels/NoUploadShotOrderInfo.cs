using IxsaRio.Model.Extensions;
using Mono.Addins;
using SqlSugar;
using System;

namespace IxsaRio.Model.DBModels
{
    /// <summary>
    /// 扫描订单后本地存储订单等数据
    /// </summary>
    [Extension(typeof(ITable))]
    public class NoUploadShotOrderInfo : DBBaseModel
    {
        /// <summary>
        /// 己方系统订单
        /// </summary>
        public string OwerSystemOrderSN { get; set; } = "";

        /// <summary>
        /// 实际提交订单号
        /// </summary>
        public string OrderResultSN { get; set; } = "";

        /// <summary>
        /// 商户编号
        /// </summary>
        public string MerchantNo { get; set; } = "";

        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal OrderMoney { get; set; } = 0.0M;

        /// <summary>
        /// 是否为云抢单
        /// </summary>
        public bool IsCloudShot { get; set; }

        /// <summary>
        /// 商品组合ID
        /// </summary>
        public string GroupOrderId { get; set; } = "";

        /// <summary>
        /// 抢单状态
        /// </summary>
        public int ShotStatus { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public DateTime OrderDate { get; set; } = DateTime.Now;

        /// <summary>
        /// 下单账号，与抢单结果中的下单账号一致
        /// </summary>
        public string BuyAccount { get; set; } = "";

        /// <summary>
        /// 付款账号
        /// </summary>
        public string PayAccount { get; set; } = "";

        /// <summary>
        /// 支付链接
        /// </summary>
        public string PayLink { get; set; } = "";

        /// <summary>
        /// 账户类型
        /// </summary>
        public string AccountType { get; set; } = "1";

        /// <summary>
        /// 己方商品Id
        /// </summary>
        public string OwnGoodsId { get; set; } = "";

        /// <summary>
        /// 接收人
        /// </summary>
        public string ReceiveMobile { get; set; } = "";

        /// <summary>
        /// 售后极速退款
        /// </summary>
        public string TransportType { get; set; } = "";

        /// <summary>
        /// 是否为赠品
        /// </summary>
        public bool IsGiftOrder { get; set; }

        /// <summary>
        /// 0|非放心单 / 1|放心单
        /// </summary>
        public string GoodsType { get; set; } = "";

        /// <summary>
        /// 套餐中支付方式比如苏宁支付
        /// </summary>
        public string paySku { get; set; } = "";

        /// <summary>
        /// 套餐中支付方式包含的图片
        /// </summary>
        public string paySkuImg { get; set; } = "";

        /// <summary>
        /// 原始订单中的商品ID
        /// </summary>
        public string OriGoodsId { get; set; } = "";

        /// <summary>
        /// 是否华为云手机
        /// </summary>
        public bool IsHuaWeiCloudPhone { get; set; } = false;

        /// <summary>
        /// 订单状态
        /// </summary>
        public string status { get; set; }

        public string tranSportPrice { get; set; } = "0.00";
    }
}
