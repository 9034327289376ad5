// Stand-in for Boo's runtime (Boo.Lang.Runtime): only the call that the scripts make.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Sets the named property of target, converting value to the property's type.
        public static void SetProperty(object target, string name, object value)
        {
            var property = target.GetType().GetProperty(name);
            property.SetValue(target, Convert.ChangeType(value, property.PropertyType));
        }
    }
}
