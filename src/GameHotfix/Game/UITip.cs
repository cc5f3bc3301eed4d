/*
 * Shows global, non-interactive text tips, each run by its own TipItem drawn from a queue pool.
 * The scene's template item is the pool's first entry. When the pool is empty, a new item is
 * cloned from the template under the same parent, and each item re-enqueues itself when its
 * animation ends.
 */
using GameHotfix.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// UI全局提示，不可交互，根据Siblingindex控制深度
    /// </summary>
    public class UITip : UIBaseView
    {
        private RectTransform _items;

        private TipItem _tipItem;
        
        /// <summary>
        /// Holds idle items ready for reuse, taken out first-in, first-out.
        /// </summary>
        private Queue<TipItem> _caches = new Queue<TipItem>();

        protected override void ParseComponent()
        {
            _items = Find<RectTransform>("SafeArea/items");
            _tipItem = new TipItem();
            _tipItem.SetDisplayObject(Find("SafeArea/items/TipItem"));
        }

        protected override void ParseComponentExt()
        {
            base.ParseComponentExt();
            _tipItem.Hide();
            _tipItem.OnRecycleItem = OnRecycleItem;
            _caches.Enqueue(_tipItem);
        }

        protected override void Refresh(params object[] arg)
        {
            base.Refresh(arg);
            // A refresh with no arguments shows nothing and leaves the sibling order unchanged.
            if (arg.Length == 0)
            {
                return;
            }

            // Moving the view to last sibling draws the tips above its siblings.
            DisplayObject.transform.SetAsLastSibling();
            AddTip(arg);
        }

        /// <summary>
        /// 添加一个提示
        /// </summary>
        /// <param name="arg">文本</param>
        private void AddTip(params object[] arg)
        {
            TipItem tipItem = GetTipItem();
            tipItem.Show(arg);
        }

        /// <summary>
        /// 获取一个TipItem，如果回收列表中没有，则创建一个
        /// </summary>
        /// <returns></returns>
        private TipItem GetTipItem()
        {
            if (_caches.Count > 0)
            {
                return _caches.Dequeue();
            }

            // The clone copies the template's layout and components, and it is wired to the same
            // recycle handler.
            GameObject obj = UnityEngine.Object.Instantiate(_tipItem.DisplayObject);
            TipItem t = new TipItem();
            t.SetDisplayObject(obj);
            t.SetParent(_items);
            t.OnRecycleItem = OnRecycleItem;
            return t;
        }

        private void OnRecycleItem(TipItem item)
        {
            _caches.Enqueue(item);
        }
    }
}
