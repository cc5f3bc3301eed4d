/*
 * Loads ItemDef records from one byte array into a static dictionary keyed by ID; the count comes
 * first, then the records back to back.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class ItemConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        // Clearing first lets a second call replace the table instead of failing on repeated
	        // IDs.
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            ItemDef def = new ItemDef();
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///道具
		/// </summary>
		public static ItemDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out ItemDef def);
		    return def;
		}
		
		public static Dictionary<int, ItemDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, ItemDef> _defDic = new Dictionary<int, ItemDef>();
	}
}
