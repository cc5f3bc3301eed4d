// Stand-in for the Talsalix AppsFlyer SDK's conversion callbacks.
using System;

namespace Talsalix.SDK.Appsflyer
{
    public partial class AppsflyerConvertionDelegate
    {
        public Action<string> OnConversionDataSuccess;
    }
}
