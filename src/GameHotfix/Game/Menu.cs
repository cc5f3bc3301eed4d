/*
 * Shared static state for the menu: the list of MenuItem entries, the current item, a cursor
 * transform and a change callback. Click routes a menu type to the OnClick of each matching item,
 * and Refresh asks every item to re-show its view if that view is active. Add does not check for
 * duplicates, so a type added twice is clicked twice.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public static class Menu
    {
        public static MenuItem CurItem;
        public static readonly List<MenuItem> Items = new List<MenuItem>();
        public static Transform Cursor;
        
        public static Action OnItemChange;

        public static void Refresh()
        {
            foreach (var item in Items)
            {
                item.Refresh();
            }
        }

        public static void Add(MenuType menuType, UIBaseView view, Button click)
        {
            Items.Add(new MenuItem(menuType, view, click));
        }

        public static void Click(MenuType menuType)
        {
            foreach (MenuItem item in Items)
            {
                if (item.MenuType != menuType)
                {
                    continue;
                }

                item.OnClick();
            }
        }
    }
}
