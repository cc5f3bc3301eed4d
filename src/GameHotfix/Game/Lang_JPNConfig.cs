/*
 * Fills one static dictionary keyed by ID with Lang_JPNDef records read from a byte array after
 * their leading count.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class Lang_JPNConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        // Clearing first makes a reload replace the table rather than throw on IDs already
	        // present.
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            Lang_JPNDef def = new Lang_JPNDef();
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///日文
		/// </summary>
		public static Lang_JPNDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out Lang_JPNDef def);
		    return def;
		}
		
		public static Dictionary<int, Lang_JPNDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, Lang_JPNDef> _defDic = new Dictionary<int, Lang_JPNDef>();
	}
}
