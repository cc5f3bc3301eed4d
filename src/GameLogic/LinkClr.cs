/*
 * Creates one instance of each listed MyDict key and value pairing and makes single calls on
 * VarStream and ABMgr, keeping none of the results. A separate private routine times repeated
 * calls to a VarData method.
 */
using DG.Tweening;
using UnityEngine;
using fui;
using GameLogic;

namespace GameLogic
{
    /// <summary>
    /// 强制性引用回来 热更新上去，否者IOS下会运行报错
    /// </summary>
    class LinkCLR
    {
        /// <summary>
        /// Nothing is stored or returned, so the order of these statements does not matter. Each
        /// object is dropped as soon as it is built.
        /// </summary>
        public static void Link()
        {
            new MyDict<LinkCLR, LinkCLR>();
            new MyDict<int, int>();
            new MyDict<int, string>();
            new MyDict<string, string>();
            new MyDict<string, LinkCLR>();
            new MyDict<int, LinkCLR>();
            new MyDict<string, int>();
            new MyDict<long, LinkCLR>();
            new MyDict<long, string>();
            new MyDict<bool, bool>();
            var vs = new mystream.VarStream();
            vs.WriteTag(0, 0);
            ABMgr.ins.AddManifestStart("", PathUtil.platform.ToString(), 100);
        }

        /// <summary>
        /// Calls SetPos(0) 10000 times under a Stopwatch and logs the elapsed milliseconds. It then
        /// builds a bare GameObject and adds a ParticleSystem through UTool.
        /// </summary>
        void TestTime()
        {
            mystream.VarData vd = new mystream.VarData();
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            for (int i = 0; i < 10000; i++)
            {
                vd.SetPos(0);
            }
            sw.Stop();
            Loger.Info(sw.ElapsedMilliseconds);

            GameObject go = new GameObject();
            UTool.AddComponent<ParticleSystem>(go.transform);
        }
    }
}
