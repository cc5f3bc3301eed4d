/*
 * Turns a byte array into Lang_CNDef records in a static dictionary keyed by ID, which every
 * instance and the static Get and GetDefDic share.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class Lang_CNConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            Lang_CNDef def = new Lang_CNDef();
	            // Parse advances the shared offset, so each record starts where the previous one
	            // ended.
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///中文
		/// </summary>
		public static Lang_CNDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out Lang_CNDef def);
		    return def;
		}
		
		public static Dictionary<int, Lang_CNDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, Lang_CNDef> _defDic = new Dictionary<int, Lang_CNDef>();
	}
}
