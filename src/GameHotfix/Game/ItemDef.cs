/*
 * Holds one item record. Parse fills it by reading seven integers and then one length-prefixed
 * string from the byte array, leaving byteIndex at the end of the record.
 */
using System;
using GameInit.Framework;



/// <summary>
/// 自动化工具生成，请勿手动修改
/// </summary>
namespace GameHotfix.Game
{
	public  class ItemDef
    {

		public int ID;
		public int Resname;
		public int Desc;
		public int Type;
		public int RandomId;
		public int Slot;
		public int EquipId;
		public string Icon;

        public void Parse(byte[] bytes, ref int byteIndex)
        {
			ID = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Resname = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Desc = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Type = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			RandomId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			Slot = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			EquipId = ByteUtil.ReadSignedInt(bytes, ref byteIndex);
			// Icon is the last value in the record, so byteIndex ends just past its bytes.
			Icon = ByteUtil.ReadUTFByte(bytes, (int)ByteUtil.ReadUnsignedShort(bytes, ref byteIndex), ref byteIndex);
        }
    }
}
