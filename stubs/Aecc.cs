// Stand-in for the host CAD program's API: the civil load attributes that
// src/Aecc/AssemblyInformation.cs applies. The host reads them when it loads the library.
namespace Autodesk.Aecc
{
    /// <summary>
    /// Levels of the host platform that a library supports.
    /// </summary>
    public enum PlatformUpgradeLevel
    {
        ModelDoc
    }

    /// <summary>
    /// Products of the host that a library runs in.
    /// </summary>
    [System.Flags]
    public enum Product
    {
        C3D = 1,
        C3DLDT = 2,
        C3DSC = 4
    }

    /// <summary>
    /// Names the host platform version and upgrade level that the library supports.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class SupportedPlatformInfoAttribute : System.Attribute
    {
        public SupportedPlatformInfoAttribute(string platformVersion, PlatformUpgradeLevel upgradeLevel)
        {
        }
    }

    /// <summary>
    /// Names the products the library runs in.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class RuntimeVersionAttribute : System.Attribute
    {
        public RuntimeVersionAttribute(Product products)
        {
        }
    }
}
