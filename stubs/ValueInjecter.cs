// Stand-in for Omu.ValueInjecter, which no package registry serves: only the InjectFrom(source) that the services call.
using System.Linq;

namespace Omu.ValueInjecter
{
    public static class ObjectExtensions
    {
        /// <summary>Copies each readable public property of the source onto the target's writable public property of the same name and type.</summary>
        public static object InjectFrom(this object target, object source)
        {
            foreach (var from in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var to = target.GetType().GetProperty(from.Name);
                if (to != null && to.CanWrite && to.PropertyType == from.PropertyType)
                {
                    to.SetValue(target, from.GetValue(source));
                }
            }
            return target;
        }
    }
}
