/*
 * String and XML-file helpers. The tests use them to edit the settings file: a case-insensitive
 * comparison, and writing or reading any object as a whole XML file through an XmlSerializer built
 * for the static type T.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Common
{
    public static class Extensions
    {
        /// <summary>Compares ignoring case with the invariant culture; a null string equals only null.</summary>
        public static bool EqualsInvariant(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.InvariantCultureIgnoreCase);
        }

        public static void ToXmlFile<T>(this T obj, string path)
        {
            // File.Create truncates an existing file, so each call rewrites the whole file.
            // Callers must read, edit and write back the full list.
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
        }

        public static T FromXmlFile<T>(this string path)
        {
            using (var stream = File.OpenRead(path))
            {
                // Throws when the file is missing or its XML does not fit T.
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
