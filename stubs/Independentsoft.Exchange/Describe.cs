// Part of the Independentsoft Exchange stand-in (see MailboxStore.cs): writes what the program set
// on an item as readable "Name: value" lines, the form in which the stand-in service stores it.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Independentsoft.Exchange
{
    internal static class Describe
    {
        internal static string Item(Item p_item)
        {
            StringBuilder text = new StringBuilder("Kind: " + p_item.GetType().Name + "\n");
            foreach (PropertyInfo property in p_item.GetType().GetProperties().OrderBy(p => p.Name))
            {
                string value = Value(property.GetValue(p_item));
                if (!string.IsNullOrEmpty(value))
                    text.Append(property.Name).Append(": ").Append(value.Replace("\r\n", "\n").Replace("\n", "\n  ")).Append('\n');
            }
            return text.ToString();
        }

        /// <summary>
        /// The set fields of a pattern or range, e.g. "DailyRecurrencePattern(Interval=2)".
        /// </summary>
        internal static string Of(object p_value)
        {
            return p_value.GetType().Name + "(" + string.Join(", ", p_value.GetType().GetProperties().Select(p => p.Name + "=" + Value(p.GetValue(p_value)))) + ")";
        }

        private static string Value(object p_value)
        {
            if (p_value == null || p_value is DateTime && (DateTime)p_value == DateTime.MinValue)
                return null;
            if (p_value is DateTime)
                return ((DateTime)p_value).ToString("yyyy-MM-dd HH:mm:ss");
            if (p_value is byte[])
                return ((byte[])p_value).Length + " bytes";
            if (p_value is Attachment)
                return ((Attachment)p_value).Name;
            if (p_value is IEnumerable && !(p_value is string))
                return string.Join("; ", ((IEnumerable)p_value).Cast<object>().Select(Value));
            return p_value.ToString();
        }
    }
}
