// Stand-in for Mirror's Writer<T>: the per-type write delegate that GeneratedNetworkCode.InitReadWriters fills.
using System;

namespace Mirror
{
    public static partial class Writer<T>
    {
        public static Action<NetworkWriter, T> write;
    }
}
