/*
 * Loads the binary UI table and hands out its rows as TUi objects on demand. ReadFile fetches
 * tui.byte under the given path, wraps it in one VarData stream and indexes the keys, then sets
 * loadState to 1. GetData, Range and ReadAll then decode rows lazily through CreateItem into the
 * Data cache. ReadAll moves loadState to 2, and after that no further single-row reads happen. TUi
 * decodes one tagged record, including a numeric screen code that maps onto the EID enum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
namespace conf
{
    public class mTUi
    {
        /// <summary>
        /// Shared stream; CreateItem reads each row from wherever the index has left it.
        /// </summary>
        private dllstream.VarData mar;
        private ConfigTool.CTIndex<int> indexs;
        /// <summary>
        /// Stays 0 until the fetch callback runs, so index-based members need ReadFile to have
        /// completed.
        /// </summary>
        public int loadState;

        public System.Collections.IEnumerator ReadFile(string path)
        {
            // Only the literal is lowercased, giving for example "Data/tui.byte" for a path of
            // "Data". The null argument means no failure handler.
            yield return WebTool.HttpGetDataSync(PathUtil.GameStreamPath(path + "/TUi.byte".ToLower(), false, true),delegate(byte[] b)
            {
                mar = dllstream.VarData.Create(b);
                indexs = ConfigTool.ReadintIndex("TUi", mar);
                loadState = 1;
            }, null);
        }
        private Dictionary<Int32, TUi> Data = new Dictionary<Int32, TUi>();

        /// <summary>
        /// Reads the record at mar's current position; key is just the cache slot. The ContainsKey
        /// guard keeps a second request for the same key from consuming stream data.
        /// </summary>
        private void CreateItem(Int32 key)
        {
            if (!Data.ContainsKey(key))
            {
                var item = new conf.TUi();
                item.Unmarshal(mar);
                Data[key] = item;
            }
        }

        /// <summary>
        /// Passes the cache and decoder to the index, which decides which rows to build and hand to
        /// callback.
        /// </summary>
        public void Range(Action<conf.TUi> callback)
        {
            indexs.Range<conf.TUi>(Data, CreateItem, callback);
        }

        public List<Int32> GetKeys()
        {
            return indexs.GetKeys();
        }

        /// <summary>
        /// Decodes every indexed row once. Calling it twice, or before loading, has no effect.
        /// </summary>
        public void ReadAll()
        {
            if (loadState == 1)
            {
                indexs.ReadAll(CreateItem);
                loadState = 2;
            }
        }

        private bool ReadItem(Int32 key)
        {
           // Short-circuits to false outside state 1, so the index is never consulted before
           // loading or after ReadAll.
           return loadState == 1 && indexs.ReadItem(key, CreateItem);
        }

        public bool ContainsKey(Int32 id)
        {
            // Answers from the index alone and does not decode the row.
            return indexs.adds.ContainsKey(id);
        }

        public conf.TUi GetData(Int32 id)
        {
            // A cached row returns at once. Otherwise one decode is attempted, and a failure logs
            // the id and returns null, so callers must check for null.
            if (!Data.ContainsKey(id) && !ReadItem(id))
            {
                Loger.Error("Excel TUi Not Find Id ==>" + id);
                return null;
            }

            return Data[id];
        }
    }


    public class TUi     
    {	//id
		public Int32 Id;
		/// <summary>
		/// Raw values that have no member here still convert and print as their number.
		/// </summary>
		public enum EID {
			NONE = 0,
			ALERT = 101,
			START = 201,
			TETRIS = 301,
			TETRIS_LOST = 302,
		}//资源路径编号
		public TUi.EID Eid;	//名称
		public string Name = "";	//AB分包
		public string Package = "";	//面板
		public string Panel = "";	//类名
		public string Clazz = "";	//UI层级
		public Int32 WinType;	//是否同时加载
		public bool IsMore;	//打开面板是否结束，且待播放结束的参数 0：不结束 1：播放结束 >1 结束，不等待
		public Int32 TopState;	//界面被遮挡或销毁的时候是否影响相机的模糊摄像机 0：正常 >0：隐藏
		public Int32 HideCamera;	//打开界面的时候播放特效 -1:不播放  1：打开动画 2：打开动画 +关闭动画
		public Int32 Anima;	//面板被销毁时是否 自动销毁UI类对象
		public bool AutoClear;	//关闭界面的层级(用于 被关卡层遮挡大于此层级 界面自动关闭)
		public Int32 CloseLevel;	//关卡被摧毁的时候 是否加入缓存池
		public Int32 Thick;	//打开面板的时候播放的声音
		public Int32 UI_Sound;
        /// <summary>
        /// Always 2 for TUi, against 1 for TSound.
        /// </summary>
        private UInt32 _proto_id = 2;
        public UInt32 GetId()
        {
           return _proto_id;
        }
        
        /// <summary>
        /// Stops at tag 0 or when the stream runs out. Any field not present in the record keeps
        /// its default value.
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
				case 1/*Id*/:
					Id = stream.ReadInt32(_vtag);break;
				case 2/*Eid*/:
					// Stored as unsigned and cast without a check. For example, 301 becomes
					// TETRIS, while 999 stays as the plain value 999.
					Eid = (TUi.EID)stream.ReadUInt32(_vtag);break;
				case 3/*Name*/:
					Name = stream.ReadString(_vtag);break;
				case 4/*Package*/:
					Package = stream.ReadString(_vtag);break;
				case 5/*Panel*/:
					Panel = stream.ReadString(_vtag);break;
				case 6/*Clazz*/:
					Clazz = stream.ReadString(_vtag);break;
				case 7/*WinType*/:
					WinType = stream.ReadInt32(_vtag);break;
				case 8/*IsMore*/:
					IsMore = stream.ReadBool(_vtag);break;
				case 9/*TopState*/:
					TopState = stream.ReadInt32(_vtag);break;
				case 10/*HideCamera*/:
					HideCamera = stream.ReadInt32(_vtag);break;
				case 11/*Anima*/:
					Anima = stream.ReadInt32(_vtag);break;
				case 12/*AutoClear*/:
					AutoClear = stream.ReadBool(_vtag);break;
				case 13/*CloseLevel*/:
					CloseLevel = stream.ReadInt32(_vtag);break;
				case 14/*Thick*/:
					Thick = stream.ReadInt32(_vtag);break;
				case 15/*UI_Sound*/:
					UI_Sound = stream.ReadInt32(_vtag);break;
                    // Skips the value of any unrecognised tag so the loop stays aligned on the
                    // next tag.
                    default: stream.ReadByTag(_vtag);break;
                }
            }
        }

        /// <summary>
        /// Enum and bool fields print by name, for example "Eid:TETRIS;IsMore:True;".
        /// </summary>
        public override string ToString()
        {
            var _vsb = new System.Text.StringBuilder();
            _vsb.Append("TUi=>{");
			_vsb.Append("Id:" + Id +";");
			_vsb.Append("Eid:" + Eid +";");
			_vsb.Append("Name:" + Name+";");
			_vsb.Append("Package:" + Package+";");
			_vsb.Append("Panel:" + Panel+";");
			_vsb.Append("Clazz:" + Clazz+";");
			_vsb.Append("WinType:" + WinType +";");
			_vsb.Append("IsMore:" + IsMore.ToString() +";");
			_vsb.Append("TopState:" + TopState +";");
			_vsb.Append("HideCamera:" + HideCamera +";");
			_vsb.Append("Anima:" + Anima +";");
			_vsb.Append("AutoClear:" + AutoClear.ToString() +";");
			_vsb.Append("CloseLevel:" + CloseLevel +";");
			_vsb.Append("Thick:" + Thick +";");
			_vsb.Append("UI_Sound:" + UI_Sound +";");
            _vsb.Append("}");
            return _vsb.ToString();
        }

    }
}
