// Part of the AbSettings stand-in: the program's own values, read from its shipped App.config.
using System.Collections.Specialized;

namespace AbSettings
{
    public class AppSettings
    {
        public AppSettings(NameValueCollection values)
        {
            AppName = values["AppName"];
            AppVersion = values["AppVersion"];
            Year = values["Year"];
            BuyLink_de = values["BuyLink_de"];
            BuyLink_en = values["BuyLink_en"];
        }

        public string AppName { get; private set; }

        public string AppVersion { get; private set; }

        public string Year { get; private set; }

        public string BuyLink_de { get; private set; }

        public string BuyLink_en { get; private set; }
    }
}
