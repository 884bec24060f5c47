using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Media;

namespace RallaRex.Helpers
{
    public static class Helper_Utils
    {
        /// <summary>
        /// This function return the Colour application color from the hex color string.
        /// This supports the Colour application colours only and not all .Net colours 
        /// at present, but can be extended to other colours in the future to be more generic.
        /// </summary>
        /// <param name="hexColorString"></param>
        /// <returns></returns>
        public static string Color_GetColorStringFromHexColor(string hexColorString)
        {
            String ColorString = "";
            List<KeyValuePair<String, Object>> Colors = new List<KeyValuePair<String, Object>>();
            // Named colours that share a value, such as Aqua and Cyan, resolve to whichever
            // property comes first.
            foreach (var color in Helper_GetStaticPropertyBag(typeof(System.Windows.Media.Colors))) Colors.Add(color);

            for (int i = 0; i < Colors.Count; i++)
            {
                if (((System.Windows.Media.Color)Colors[i].Value).ToString() == hexColorString)
                {
                    ColorString = Colors[i].Key.ToString();
                    break;
                }
            }

            return ColorString;
        }

        /// <summary>
        /// This function gets the static property bag from the given class
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static Dictionary<string, object> Helper_GetStaticPropertyBag(Type t)
        {
            var propertyBag = new Dictionary<string, object>();

            foreach (PropertyInfo prop in t.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic))
            {
                // Calls each static getter with no instance. For the Colors class every value is a
                // Color, which the caller relies on when it casts.
                propertyBag[prop.Name] = prop.GetValue(null, null);
            }

            return propertyBag;
        }

        public static long GenerateIdFromCurrentMilliSeconds()
        {
            // Milliseconds since the Unix epoch in UTC. Two calls within the same millisecond
            // return the same id.
            return (long)Math.Truncate(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        /// <summary>
        /// Reads a public property of any object by its name, e.g. the Header of a clicked menu item.
        /// </summary>
        public static object GetPropertyValue(this object source, string propertyName)
        {
            return source.GetType().GetProperty(propertyName).GetValue(source, null);
        }
    }
}
