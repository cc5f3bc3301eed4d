/*
 * Fills one static dictionary keyed by ID with GuideDef records parsed in sequence from a byte
 * array, after a leading signed int that gives their count.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class GuideConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            GuideDef def = new GuideDef();
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///新手引导
		/// </summary>
		public static GuideDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out GuideDef def);
		    return def;
		}
		
		public static Dictionary<int, GuideDef> GetDefDic()
	    {
	        // Returns the live dictionary itself, so changes by callers alter what Get sees.
	        return _defDic;
	    }
	    private static Dictionary<int, GuideDef> _defDic = new Dictionary<int, GuideDef>();
	}
}
