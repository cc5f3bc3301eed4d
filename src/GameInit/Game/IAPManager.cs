using System;
using System.Collections.Generic;
using GameInit.Framework;
using UnityEngine.Purchasing;

namespace GameInit.Game
{
    /// <summary>
    /// The in-app store: knows the shop's products and buys one through the store, then hands the paid
    /// product to the shop to grant it.
    /// </summary>
    public class IAPManager
    {
        private readonly Dictionary<string, ShopGood> _goods = new Dictionary<string, ShopGood>();

        public void Init(List<ShopGood> goods)
        {
            _goods.Clear();
            foreach (var good in goods)
                if (!string.IsNullOrEmpty(good.ProductID)) _goods[good.ProductID] = good;
        }

        /// <summary>
        /// False when the product is unknown; otherwise the store's answer arrives through the callbacks.
        /// </summary>
        public bool Purchase(string productId, Func<Product, int, bool> onProcess, Action onFailed)
        {
            if (productId == null || !_goods.TryGetValue(productId, out var good))
            {
                Framework.Logger.LogError("IAPManager.Purchase: unknown product " + productId);
                return false;
            }
            var product = Store.Buy(productId);
            if (product == null) onFailed?.Invoke();
            else onProcess?.Invoke(product, good.ConfigId);
            return true;
        }
    }
}
