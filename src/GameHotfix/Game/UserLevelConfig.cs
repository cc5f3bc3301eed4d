/*
 * Reads a count and that many UserLevelDef records from a byte array into a static dictionary
 * keyed by each record's Level rather than an ID.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class UserLevelConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            UserLevelDef def = new UserLevelDef();
	            def.Parse(bytes,ref offset);
	            // Keyed by Level, so two records with the same Level make Dictionary.Add throw.
	            _defDic.Add(def.Level, def);
	        }
	
	    }
	
		/// <summary>
		///用户等级
		/// </summary>
		public static UserLevelDef Get(int Level)
		{
		    _defDic.TryGetValue(Level, out UserLevelDef def);
		    return def;
		}
		
		public static Dictionary<int, UserLevelDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, UserLevelDef> _defDic = new Dictionary<int, UserLevelDef>();
	}
}
