// Stand-in for Mirror's Reader<T>: the per-type read delegate that GeneratedNetworkCode.InitReadWriters fills.
using System;

namespace Mirror
{
    public static partial class Reader<T>
    {
        public static Func<NetworkReader, T> read;
    }
}
