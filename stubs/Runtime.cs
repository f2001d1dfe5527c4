// Stand-in for the host CAD program's API: runtime classes and the load attributes of
// Autodesk.AutoCAD.Runtime. Each .NET type has one runtime class.
using System.Collections.Concurrent;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// Base of the host's runtime objects.
    /// </summary>
    public class RXObject
    {
        private static readonly ConcurrentDictionary<System.Type, RXClass> classes =
            new ConcurrentDictionary<System.Type, RXClass>();

        /// <summary>
        /// The runtime class of a .NET type: the same instance on every call.
        /// </summary>
        public static RXClass GetClass(System.Type type)
        {
            return classes.GetOrAdd(type, t => new RXClass(t));
        }

        /// <summary>
        /// The runtime class of this object's own type.
        /// </summary>
        public RXClass GetRXClass()
        {
            return GetClass(GetType());
        }
    }

    /// <summary>
    /// The runtime class of one .NET type.
    /// </summary>
    public class RXClass : RXObject
    {
        private readonly System.Type type;

        internal RXClass(System.Type type)
        {
            this.type = type;
        }

        /// <summary>
        /// True when this is the same class as other or derives from it.
        /// </summary>
        public bool IsDerivedFrom(RXClass other)
        {
            return other != null && (type == other.type || type.IsSubclassOf(other.type));
        }
    }

    [System.Flags]
    public enum OSClass
    {
        Windows = 1,
        X64 = 2
    }

    /// <summary>
    /// Marks a managed library of the host's database layer for the named platforms.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class AcDbMgdAssemblyAttribute : System.Attribute
    {
        public AcDbMgdAssemblyAttribute(OSClass platforms)
        {
        }
    }

    /// <summary>
    /// Says whether the library is compatible with the host's database layer.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class AcDbCompatibilityAttribute : System.Attribute
    {
        public AcDbCompatibilityAttribute(bool compatible)
        {
        }
    }

    /// <summary>
    /// The address pattern of the library's API documentation.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class AutoCADDocumentationAttribute : System.Attribute
    {
        public AutoCADDocumentationAttribute(string url)
        {
        }
    }
}
