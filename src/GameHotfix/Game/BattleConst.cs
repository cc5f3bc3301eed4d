/*
 * Holds fixed battle layout values and maps monster slot indices to positions on a grid. The grid
 * is built on the first lookup and shared by every later call.
 */
using GameInit.Framework;
using UnityEngine;
using System.Collections.Generic;
using Logger = GameInit.Framework.Logger;

namespace GameHotfix.Game
{
    public static class BattleConst
    {
        public const float HERO_START_POS_Y = -6.8f;//战斗主角停留的位置
        public const float BATTLE_HALF_WIDTH = 4.2f;//战斗的半屏
        public const float BATTLE_FENCE_POS_Y = -4.2f;//战斗栅栏所在的位置

        /// <summary>
        /// Caches 84 slots, 12 rows of 7, stored row by row, so a slot index is row * 7 + column.
        /// </summary>
        private static List<Vector3> _allPos;

        public static Vector3 GetMonsterPosByIndex(int index)
        {
            if (_allPos == null)
            {
                _allPos = new List<Vector3>();
                float startPosX = -(3.6f);
                float startPosY = 15f;
                float xPadding = 1.2f;
                for (int i = 0; i < 12; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        // For example, index 8 is row 1, column 1, which gives x = -3.6 + 1.2 =
                        // -2.4 and y = 15 - 1.2 = 13.8. Columns span -3.6 to 3.6.
                        Vector3 pos = new Vector3(startPosX + j * xPadding, startPosY - i * xPadding);
                        _allPos.Add(pos);
                    }
                }
            }

            // An index outside 0..83 logs an error and returns the origin instead of throwing.
            if (index < 0 || index >= _allPos.Count)
            {
                Logger.LogError("BattleConst.GetMonsterPosByIndex() => 位置索所引不对，index:" + index);
                return Vector3.zero;
            }

            return _allPos[index];
        }

        // 是否移动端（相较于PC端而言）
        public static bool IsMobilePlatform
        {
            get { return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android; }
        }
    }
}
