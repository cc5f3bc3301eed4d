/*
 * Parses HeroDef records from a byte array into a static dictionary keyed by each record's Id,
 * which Get and GetDefDic read once Deserialize has run.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class HeroConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            HeroDef def = new HeroDef();
	            def.Parse(bytes,ref offset);
	            // Records are keyed by Id; a repeated Id makes Dictionary.Add throw.
	            _defDic.Add(def.Id, def);
	        }
	
	    }
	
		/// <summary>
		///英雄
		/// </summary>
		public static HeroDef Get(int Id)
		{
		    _defDic.TryGetValue(Id, out HeroDef def);
		    return def;
		}
		
		public static Dictionary<int, HeroDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, HeroDef> _defDic = new Dictionary<int, HeroDef>();
	}
}
