/*
 * Holds one sound setting record. Parse reads, in order, ID, the SoundName string, Volume and
 * DelayTime as floats, IngoreAllMax as an integer, Max as a float, then the ExcludeID and Des
 * strings.
 */
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class SoundVolDef
    {

		public int ID;
		public string SoundName;
		public float Volume;
		public float DelayTime;
		public int IngoreAllMax;
		public float Max;
		/// <summary>
		/// ExcludeID is kept as raw text; it is not parsed into numbers here.
		/// </summary>
		public string ExcludeID;
		public string Des;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			SoundName = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Volume = ByteUtil.ReadFloat(bytes, ref byteIndex);
			DelayTime = ByteUtil.ReadFloat(bytes, ref byteIndex);
			IngoreAllMax = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Max = ByteUtil.ReadFloat(bytes, ref byteIndex);
			ExcludeID = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
			Des = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
