/*
 * Turns a byte array into ShopRaffleDef records held in a static dictionary keyed by ID and read
 * by the static lookups.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class ShopRaffleConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            ShopRaffleDef def = new ShopRaffleDef();
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///商城抽卡
		/// </summary>
		public static ShopRaffleDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out ShopRaffleDef def);
		    return def;
		}
		
		public static Dictionary<int, ShopRaffleDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    /// <summary>
	    /// Static, so all instances share one table and each Deserialize replaces what the last one
	    /// loaded.
	    /// </summary>
	    private static Dictionary<int, ShopRaffleDef> _defDic = new Dictionary<int, ShopRaffleDef>();
	}
}
