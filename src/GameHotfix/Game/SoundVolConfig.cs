/*
 * Fills one static dictionary keyed by ID with SoundVolDef records read from a byte array, for the
 * static Get and GetDefDic.
 */
using GameHotfix.Framework;
using System.Collections.Generic;
namespace GameHotfix.Game
{
	public class SoundVolConfig : BaseConfig
	{
		public override void Deserialize(byte[] bytes)
	    {
	        _defDic.Clear();
	        int offset = 0;
	        int defCount = GameInit.Framework.ByteUtil.ReadSignedInt(bytes, ref offset);
	        for (int i = 0; i < defCount; i++)
	        {
	            SoundVolDef def = new SoundVolDef();
	            def.Parse(bytes,ref offset);
	            _defDic.Add(def.ID, def);
	        }
	
	    }
	
		/// <summary>
		///音量配置
		/// </summary>
		public static SoundVolDef Get(int ID)
		{
		    _defDic.TryGetValue(ID, out SoundVolDef def);
		    return def;
		}
		
		public static Dictionary<int, SoundVolDef> GetDefDic()
	    {
	        // Hands back the live dictionary, so caller edits alter what Get finds.
	        return _defDic;
	    }
	    private static Dictionary<int, SoundVolDef> _defDic = new Dictionary<int, SoundVolDef>();
	}
}
