using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using Mellelix.CommonUtilities.ConfigSections;

namespace Mellelix.CommonUtilities
{
    public static partial class GlobalFunctions
    {
        /// <summary>
        /// Asks the exchange-rate address of the "mellelix.service" setting "ExchangeRateAddress"
        /// ({0} is the base currency's code, {1} the other's, e.g.
        /// "http://host/d/quotes.csv?s={0}{1}=X&amp;f=l1") for the units of code per unit of
        /// baseCode. The answer's first line is the rate, or ends with it after a comma. It is 0
        /// when the address cannot be reached or gives no rate.
        /// </summary>
        public static double GetLatestYahooExchangeRate(string baseCode, string code)
        {
            ServiceConfigSection section = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("mellelix.service") as ServiceConfigSection;
            ConfigSetting address = section == null ? null : section.Settings["ExchangeRateAddress"];
            if (address == null)
            {
                throw new ConfigurationErrorsException("The \"mellelix.service\" setting \"ExchangeRateAddress\" is missing.");
            }
            using (WebClient client = new WebClient())
            {
                try
                {
                    string answer = client.DownloadString(string.Format(address.Value, Uri.EscapeDataString(baseCode), Uri.EscapeDataString(code)));
                    string[] fields = answer.Trim().Split('\n')[0].Split(',');
                    return double.Parse(fields[fields.Length - 1].Trim().Trim('"'), CultureInfo.InvariantCulture);
                }
                catch (Exception ex) when (ex is WebException || ex is FormatException)
                {
                    return 0;
                }
            }
        }
    }
}
