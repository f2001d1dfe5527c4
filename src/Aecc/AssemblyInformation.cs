/*
 * Stamps the compiled library with version, culture, platform and product-compatibility attributes
 * that the host reads when it loads the assembly, and repeats several of those values as string
 * constants in an internal class for code that needs them at run time.
 */
using Autodesk.Aecc;
using System.Reflection;

[assembly: SupportedPlatformInfo("6.0", PlatformUpgradeLevel.ModelDoc)]
[assembly: AssemblyVersion("10.5.1132.0")]
[assembly: AssemblyInformationalVersion("10.5.1132.0")]
[assembly: Autodesk.AutoCAD.Runtime.AcDbMgdAssembly(Autodesk.AutoCAD.Runtime.OSClass.Windows | Autodesk.AutoCAD.Runtime.OSClass.X64)]
[assembly: Autodesk.AutoCAD.Runtime.AcDbCompatibility(true)]
[assembly: Autodesk.Aecc.RuntimeVersion(Autodesk.Aecc.Product.C3D | Autodesk.Aecc.Product.C3DLDT | Autodesk.Aecc.Product.C3DSC)]
[assembly: System.Runtime.InteropServices.Guid("007435be-64ba-4670-81c2-69298463152c")]
[assembly: Autodesk.AutoCAD.Runtime.AutoCADDocumentation("http://help.example/getdocumentation.ashx?Product=C3D;Version={0};PlatformID={1};HelpType=API;Locale={2};IntVers={3};SPVersion={4};BuildVersion={5}")]
[assembly: AssemblyTitle("AeccWindows")]
[assembly: AssemblyFileVersion("10.5.1132.0")]
[assembly: AssemblyProduct("AutoCAD Civil 3D")]
[assembly: AssemblyCulture("")]

namespace Autodesk.Aecc
{
    /// <summary>
    /// Holds only constants, so nothing here is instantiated; const values are copied into each
    /// calling assembly at compile time, so callers must be rebuilt after a change.
    /// </summary>
    internal class AssemblyInformation
    {
        public const string BuildTag = "C3D_16SP3_Prod64_1132.0";
        public const string Comments = "";
        public const string CompanyName = "Autodesk, Inc.";
        public const string ProductName = "AutoCAD Civil 3D";
        /// <summary>
        /// Keep in step with the matching assembly version attributes above.
        /// </summary>
        public const string ProductVersion = "10.5.1132.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Autodesk, Inc. 1998-2016. All rights reserved.";
        public const string FileVersion = "10.5.1132.0";
    }
}
