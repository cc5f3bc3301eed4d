/*
 * Turns numeric message ids into message objects and decodes received bytes with them.
 * NetDataFactory returns a new, empty object for each id it lists and null for any other id.
 * Unmarshal and UnmarshalTry both call it and then fill the object through its own Unmarshal.
 * Unmarshal returns null for an unknown id and lets decode exceptions escape. UnmarshalTry catches
 * every exception, logs the id and the bytes, and returns null.
 */
using System;
using dllstream;
namespace proto
{
    //协议md5
    public class ProtoInit
    {
        public static string ProtoMd5 = "0ae65f99a6643fa855276a9d5e717978";
        // 协议构建工厂
        public static IVarData NetDataFactory(UInt32 id)
        {
            // The uint is cast to ProtoId, so each case matches one message type. Each call
            // returns a new instance.
            switch ((ProtoId)id)
            {
                case ProtoId.PCGameHeart: return new PCGameHeart();
                case ProtoId.PSGameHeart: return new PSGameHeart();
                case ProtoId.TServer: return new TServer();
                case ProtoId.PCGetServer: return new PCGetServer();
                case ProtoId.PSGetServer: return new PSGetServer();
                case ProtoId.PCConnect: return new PCConnect();
                case ProtoId.PSConnect: return new PSConnect();
                case ProtoId.PSLinkIn: return new PSLinkIn();
                case ProtoId.PCLinkLogin: return new PCLinkLogin();
                case ProtoId.PSLinkLogin: return new PSLinkLogin();
                case ProtoId.PCServerDefault: return new PCServerDefault();
                case ProtoId.PCServerIn: return new PCServerIn();
                case ProtoId.PSServerIn: return new PSServerIn();
                case ProtoId.PCServerStatus: return new PCServerStatus();
                case ProtoId.PSServerStatus: return new PSServerStatus();
                case ProtoId.PCLinkMessage: return new PCLinkMessage();
                case ProtoId.PSLinkMessage: return new PSLinkMessage();
                case ProtoId.PCLinkBreak: return new PCLinkBreak();
                case ProtoId.PSLinkBreak: return new PSLinkBreak();
            }
            // An id with no case above ends here, and callers receive null instead of an
            // exception.
            return null;
        }
        //  解包 - 不抛出异常
        public static object UnmarshalTry(uint id, byte[] data)
        {
            try
            {
                // For an unknown id, vd is null and the next line throws a NullReferenceException.
                // That lands in the catch and is logged like any decode failure.
                IVarData vd = NetDataFactory(id);
                vd.Unmarshal(new VarData(data));
                return vd;
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Each byte is written as a decimal number followed by a comma, so bytes 8 and 1
                // become "8,1,".
                for (int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i]);
                    sb.Append(",");
                }
                Loger.Error("Proto Unmarshal Error id:" + id + " byte:" + sb);
                Loger.Error(ex);
            }
            return null;
        }
        // 解包
        public static object Unmarshal(uint id, byte[] data)
        {
            IVarData vd = NetDataFactory(id);
            // Unknown ids return null here. Errors inside vd.Unmarshal are not caught and reach
            // the caller.
            if (vd == null)
            {
                return null;
            }
            vd.Unmarshal(new VarData(data));
            return vd;
        }
    }
}
