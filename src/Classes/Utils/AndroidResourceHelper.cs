using System;
using System.Reflection;

namespace TorsaBex.Classes.Utils {
    internal class AndroidResourceHelper {
        /// <summary>
        /// T is a generated resource class such as Resource.Raw. If no field matches the name,
        /// GetField returns null and the next call throws.
        /// </summary>
        public static int FindResource<T>(string resourceName) {
            // Get a reference to the supplied type's resource class
            Type type = typeof (T);

            // Get a reference to the field that corresponds to the resource we're looking for
            FieldInfo field = type.GetField(resourceName);

            // Return the value for the resource
            return (int) field.GetRawConstantValue();
        }
    }
}
