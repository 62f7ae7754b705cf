using System;
using System.Collections;
using System.Globalization;

namespace RalteVik
{
    /// <summary>
    /// Keeps what the Adv Settings dialog saves in the program's appSettings, so that it is there
    /// on the next start.
    /// </summary>
    public class AdvSettings
    {
        /// <summary>
        /// Top, bottom, left and right margins, page size and orientation.
        /// </summary>
        public void PageLayoutData(ArrayList p_objPageData)
        {
            Store("PageLayout", p_objPageData);
        }

        /// <summary>
        /// Admin e-mail and password, then From and To when the date filter is on.
        /// </summary>
        public void office365Data(ArrayList p_objOfficeData)
        {
            Store("Office365AdminEmail", new ArrayList { p_objOfficeData[0] });
            Store("Office365AdminPassword", new ArrayList { p_objOfficeData[1] });
            Store("Office365DateFilter", p_objOfficeData.GetRange(2, p_objOfficeData.Count - 2));
        }

        public void BatesNumberData(ArrayList p_objBatesData)
        {
            Store("BatesNumber", p_objBatesData);
        }

        private static void Store(string p_strKey, ICollection p_values)
        {
            string[] values = new string[p_values.Count];
            int i = 0;
            foreach (object value in p_values)
                values[i++] = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            // Adding to a key that exists appends to it, so the old value goes first. An
            // unchanged value is not saved again: Mono empties appSettings when a save changes
            // nothing.
            string joined = string.Join(";", values);
            string stored = Settings.GetSettingValue(p_strKey);
            if (stored == joined)
                return;
            if (stored != null)
                Settings.RemoveKeyinAppSetting(p_strKey);
            if (!Settings.AddKeyValueinAppSetting(p_strKey, joined))
                throw new System.Configuration.ConfigurationErrorsException("The " + p_strKey + " setting could not be saved.");
        }
    }
}
