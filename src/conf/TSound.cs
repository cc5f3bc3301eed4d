/*
 * Loads the binary sound table and hands out its rows as TSound objects on demand. ReadFile
 * fetches the bytes, wraps them in one shared VarData stream and builds a key index. After that,
 * GetData, Range and ReadAll ask the index to decode rows through CreateItem, which caches each
 * row in Data. loadState must reach 1 before any lookup, because the index and stream stay null
 * until the fetch callback runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
namespace conf
{
    public class mTSound
    {
        /// <summary>
        /// Single stream holding every row; all decoding reads from it.
        /// </summary>
        private dllstream.VarData mar;
        private ConfigTool.CTIndex<int> indexs;
        /// <summary>
        /// 0 before the fetch completes, 1 once the index is built, 2 after ReadAll has decoded
        /// every row.
        /// </summary>
        public int loadState;

        public System.Collections.IEnumerator ReadFile(string path)
        {
            // Only the literal is lowercased, so a path of "Conf" gives "Conf/tsound.byte". No
            // failure callback is passed.
            yield return WebTool.HttpGetDataSync(PathUtil.GameStreamPath(path + "/TSound.byte".ToLower(), false, true),delegate(byte[] b)
            {
                mar = dllstream.VarData.Create(b);
                indexs = ConfigTool.ReadintIndex("TSound", mar);
                loadState = 1;
            }, null);
        }
        private Dictionary<Int32, TSound> Data = new Dictionary<Int32, TSound>();

        /// <summary>
        /// Decodes whatever record mar is currently positioned at; key only names the cache slot,
        /// so the index must position the stream first. A key already cached is not read again.
        /// </summary>
        private void CreateItem(Int32 key)
        {
            if (!Data.ContainsKey(key))
            {
                var item = new conf.TSound();
                item.Unmarshal(mar);
                Data[key] = item;
            }
        }

        public void Range(Action<conf.TSound> callback)
        {
            indexs.Range<conf.TSound>(Data, CreateItem, callback);
        }

        public List<Int32> GetKeys()
        {
            return indexs.GetKeys();
        }

        /// <summary>
        /// Runs only in state 1. A second call, or a call before loading, does nothing.
        /// </summary>
        public void ReadAll()
        {
            if (loadState == 1)
            {
                indexs.ReadAll(CreateItem);
                loadState = 2;
            }
        }

        /// <summary>
        /// After ReadAll sets state 2 this always returns false, which is harmless because every
        /// row is already in Data.
        /// </summary>
        private bool ReadItem(Int32 key)
        {
           return loadState == 1 && indexs.ReadItem(key, CreateItem);
        }

        public bool ContainsKey(Int32 id)
        {
            // Checks the index, not the cache, so it is true for rows that have not been decoded
            // yet.
            return indexs.adds.ContainsKey(id);
        }

        public conf.TSound GetData(Int32 id)
        {
            // The cache is tried first. For example, an uncached id 7 in state 1 is decoded by
            // ReadItem and returned. An id the index lacks logs an error and returns null.
            if (!Data.ContainsKey(id) && !ReadItem(id))
            {
                Loger.Error("Excel TSound Not Find Id ==>" + id);
                return null;
            }

            return Data[id];
        }
    }


    public class TSound     
    {	//音效ID
		public Int32 ID;	//音效资源
		public string Res= "";	//描述
		public string Description = "";	//音效类型
		public Int32 Type;	//延迟播放
		public Int32 Delay;	//总时长（-1代表无限制）
		public Int32 TotalTime;	//循环次数(-1代表无线)
		public Int32 Loop;
        /// <summary>
        /// Fixed to 1 for every TSound instance.
        /// </summary>
        private UInt32 _proto_id = 1;
        public UInt32 GetId()
        {
           return _proto_id;
        }
        
        /// <summary>
        /// Reads tag pairs until tag 0 or the end of the stream. Fields whose tags never appear
        /// keep their defaults: 0 for numbers, "" for strings.
        /// </summary>
        public void Unmarshal(dllstream.VarData stream)
        {
            uint _ktag;
			dllstream.VarData.TAG _vtag;
            while (stream.Avaliable() > 0)
            {
                stream.ReadTag(out _ktag, out _vtag);
                switch(_ktag)
                {
					case 0: return;
				case 1/*ID*/:
					ID = stream.ReadInt32(_vtag);break;
				case 2/*Res*/:
					Res = stream.ReadString(_vtag);break;
				case 3/*Description*/:
					Description = stream.ReadString(_vtag);break;
				case 4/*Type*/:
					Type = stream.ReadInt32(_vtag);break;
				case 5/*Delay*/:
					Delay = stream.ReadInt32(_vtag);break;
				case 6/*TotalTime*/:
					TotalTime = stream.ReadInt32(_vtag);break;
				case 7/*Loop*/:
					Loop = stream.ReadInt32(_vtag);break;
                    // Unknown tags have their values skipped through ReadByTag, so extra columns
                    // do not break decoding.
                    default: stream.ReadByTag(_vtag);break;
                }
            }
        }

        /// <summary>
        /// Produces text of the form "TSound=&gt;{ID:3;Res:x;...;Loop:-1;}".
        /// </summary>
        public override string ToString()
        {
            var _vsb = new System.Text.StringBuilder();
            _vsb.Append("TSound=>{");
			_vsb.Append("ID:" + ID +";");
			_vsb.Append("Res:" + Res+";");
			_vsb.Append("Description:" + Description+";");
			_vsb.Append("Type:" + Type +";");
			_vsb.Append("Delay:" + Delay +";");
			_vsb.Append("TotalTime:" + TotalTime +";");
			_vsb.Append("Loop:" + Loop +";");
            _vsb.Append("}");
            return _vsb.ToString();
        }

    }
}
