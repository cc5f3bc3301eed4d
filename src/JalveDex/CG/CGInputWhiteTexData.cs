/*
 * Keeps a static, process-wide table from layer number to configs keyed by model id. The table is
 * filled one layer at a time and queried for a model id across all layers.
 */
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

namespace JalveDex.CG
{
    public class CGInputWhiteTexData
    {
        public static void SetCGInputWhiteTexDataDic(int nLayer, bool bAppend, Dictionary<uint, UMCGPlayPathMovementConfig> inputTexDataDic)
        {
            // Appending to an existing layer merges only new ids and keeps earlier configs.
            // Otherwise the passed dictionary itself becomes the layer's entry, so the caller's
            // later edits show through.
            if (bAppend)
            {
                if (cgInputWhiteTexDataDic.ContainsKey(nLayer))
                {
                    Dictionary<uint, UMCGPlayPathMovementConfig> oldDataDic = cgInputWhiteTexDataDic[nLayer];
                    foreach (var item in inputTexDataDic)
                    {
                        if (!oldDataDic.ContainsKey(item.Key))
                        {
                            oldDataDic.Add(item.Key, item.Value);
                        }
                    }
                    return;
                }
            }
            cgInputWhiteTexDataDic[nLayer] = inputTexDataDic;
        }
        public static bool ContainsEntityInDicTex(uint nModelId)
        {
            // Skips null layers and returns at the first layer holding the id.
            foreach (var item in cgInputWhiteTexDataDic)
            {
                Dictionary<uint, UMCGPlayPathMovementConfig> texDataDic = cgInputWhiteTexDataDic[item.Key];
                if (texDataDic != null && texDataDic.ContainsKey(nModelId))
                {
                    return true;
                }
            }
            return false;
        }

        static Dictionary<int, Dictionary<uint, UMCGPlayPathMovementConfig>> cgInputWhiteTexDataDic = new Dictionary<int, Dictionary<uint, UMCGPlayPathMovementConfig>>();
    }
}
