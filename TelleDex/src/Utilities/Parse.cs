namespace TelleDex.Utilities
{
    using System;
    using System.Globalization;
    using System.Xml;
    using System.Xml.Linq;

    internal static class Parse
    {
        /// <summary>
        /// Any failed conversion (null text, bad format, overflow) returns default(T) instead of
        /// throwing, so an invalid value can't be told apart from a real 0 or null.
        /// </summary>
        public static T FromString<T>(string text)
        {
            try
            {
                // Invariant culture makes parsing independent of the machine's locale, e.g. "1.5"
                // reads as one and a half everywhere.
                return (T)System.Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                return default(T);
            }
        }

        public static T FromXmlAttribute<T>(XmlNode node, string attributeName)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }
            if (string.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentException("Cannot be null or empty", "attributeName");
            }
            // A missing attribute also yields default(T).
            XmlAttribute attribute = node.Attributes[attributeName];
            if (attribute == null)
            {
                return default(T);
            }
            return FromString<T>(attribute.Value);
        }

        public static T FromXAttribute<T>(XElement element, string attributeName)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            if (string.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentException("Cannot be null or empty", "attributeName");
            }
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute == null)
            {
                return default(T);
            }
            return FromString<T>(attribute.Value);
        }
    }
}
