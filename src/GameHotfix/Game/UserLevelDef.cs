/*
 * Holds one user level entry. Parse reads the integers Level and Exp, then the length-prefixed
 * Rewards string, leaving byteIndex after the record.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class UserLevelDef
    {

		public int Level;
		public int Exp;
		public string Rewards;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			Level = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Exp = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Rewards = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
