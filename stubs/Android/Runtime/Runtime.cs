// Stand-in for Android.Runtime.ResourceIdManager and GeneratedEnumAttribute (Android host).
using System;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // On a device this rewrites the generated ids from the packaged resources; here the ids keep their values.
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
