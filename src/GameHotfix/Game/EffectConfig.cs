/*
 * Turns a byte array into EffectDef records held in one static dictionary keyed by ID, which
 * Deserialize refills and the static Get and GetDefDic read.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class EffectConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            EffectDef def = new EffectDef();
	            // Parse moves the shared offset past its record, so records must sit back to back
	            // after the leading count.
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///何种属性改变
		/// </summary>
		public static EffectDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out EffectDef def);
		    return def;
		}
		
		public static Dictionary<int, EffectDef> GetDefDic()
	    {
	        return _defDic;
	    }
	    private static Dictionary<int, EffectDef> _defDic = new Dictionary<int, EffectDef>();
	}
}
