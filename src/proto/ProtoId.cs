/*
 * Numbers message identifiers. Most PC names are paired with a PS name one higher, such as 11 and
 * 12 or 1003 and 1004. TServer, PSLinkIn and PCServerDefault stand alone.
 */
using UnityEngine;
using dllstream;
using proto;
using conf;
/// <summary>
/// 手动添加到 热更工程中
/// </summary>
namespace proto
{
    public enum ProtoId
    {
        /// <summary>
        /// The two heart ids sit at 1003 and 1004, apart from the low range used by the others.
        /// </summary>
        PCGameHeart = 1003,
        PSGameHeart = 1004,
        TServer = 10,
        PCGetServer = 11,
        PSGetServer = 12,
        PCConnect = 21,
        PSConnect = 22,
        PSLinkIn = 25,
        PCLinkLogin = 30,
        PSLinkLogin = 31,
        PCServerDefault = 40,
        PCServerIn = 41,
        PSServerIn = 42,
        PCServerStatus = 45,
        PSServerStatus = 46,
        PCLinkMessage = 50,
        PSLinkMessage = 51,
        PCLinkBreak = 60,
        PSLinkBreak = 61,
    }
}
