/*
 * Serializable record of one purchase's goods, item, count, price, and its settled and refunded
 * flags.
 */
using System;

/// <summary>本机在「进入局外商店前」可能已记录的购买信息。先确定没什么，等服务器确认是否成功。</summary>
[Serializable]
public class PendingOutsideShopPurchase
{
    public int goodsId;
    public int itemId;
    public int itemCount;
    public int priceType;
    public int price;
    public bool settled;
    public bool refunded;
}
