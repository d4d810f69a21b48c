/*
 * Application subclass that adds no members of its own.
 */
#region Using Directives

using Android.App;

#endregion

namespace TorsaBex.Classes.Utils
{
    public class AndroidContext : Application
    {
    }
}
