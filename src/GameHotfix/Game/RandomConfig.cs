/*
 * Parses RandomDef records from a byte array into a static dictionary keyed by ID that Get and
 * GetDefDic read after Deserialize.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class RandomConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            RandomDef def = new RandomDef();
	            def.Parse(bytes,ref offset);
	            // Dictionary.Add throws on a repeated ID, keeping the records read before it.
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///随机库
		/// </summary>
		public static RandomDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out RandomDef def);
		    return def;
		}
		
		public static Dictionary<int, RandomDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, RandomDef> _defDic = new Dictionary<int, RandomDef>();
	}
}
