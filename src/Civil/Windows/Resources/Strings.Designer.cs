namespace Autodesk.Civil.Windows.Resources {
    /// <summary>
    ///  Strong typed accessor for resource strings. 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class. 
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Civil.Windows.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Overrides the current thread's CurrentUICulture property for all
        ///  resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Alignment. 
        /// </summary>
        internal static string TAB_TITLE_ALIGNMENT {
            get {
                return ResourceManager.GetString("TAB_TITLE_ALIGNMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Assembly. 
        /// </summary>
        internal static string TAB_TITLE_ASSEMBLY {
            get {
                return ResourceManager.GetString("TAB_TITLE_ASSEMBLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Point. 
        /// </summary>
        internal static string TAB_TITLE_COGO_POINT {
            get {
                return ResourceManager.GetString("TAB_TITLE_COGO_POINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Corridor. 
        /// </summary>
        internal static string TAB_TITLE_CORRIDOR {
            get {
                return ResourceManager.GetString("TAB_TITLE_CORRIDOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Corridor Section. 
        /// </summary>
        internal static string TAB_TITLE_CORRIDOR_SECTION {
            get {
                return ResourceManager.GetString("TAB_TITLE_CORRIDOR_SECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Curb Return Alignment. 
        /// </summary>
        internal static string TAB_TITLE_CURBRETURN_ALIGNMENT {
            get {
                return ResourceManager.GetString("TAB_TITLE_CURBRETURN_ALIGNMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Feature Line. 
        /// </summary>
        internal static string TAB_TITLE_FEATURE_LINE {
            get {
                return ResourceManager.GetString("TAB_TITLE_FEATURE_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Intersection. 
        /// </summary>
        internal static string TAB_TITLE_INTERSECTION {
            get {
                return ResourceManager.GetString("TAB_TITLE_INTERSECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Labels. 
        /// </summary>
        internal static string TAB_TITLE_LABELS {
            get {
                return ResourceManager.GetString("TAB_TITLE_LABELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Mass Haul Line. 
        /// </summary>
        internal static string TAB_TITLE_MASS_HAUL_LINE {
            get {
                return ResourceManager.GetString("TAB_TITLE_MASS_HAUL_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Mass Haul View. 
        /// </summary>
        internal static string TAB_TITLE_MASS_HAUL_VIEW {
            get {
                return ResourceManager.GetString("TAB_TITLE_MASS_HAUL_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Match Line. 
        /// </summary>
        internal static string TAB_TITLE_MATCH_LINE {
            get {
                return ResourceManager.GetString("TAB_TITLE_MATCH_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Material Section. 
        /// </summary>
        internal static string TAB_TITLE_MATERIAL_SECTION {
            get {
                return ResourceManager.GetString("TAB_TITLE_MATERIAL_SECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Offset Alignment. 
        /// </summary>
        internal static string TAB_TITLE_OFFSET_ALIGNMENT {
            get {
                return ResourceManager.GetString("TAB_TITLE_OFFSET_ALIGNMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Rail Alignment. 
        /// </summary>
        internal static string TAB_TITLE_RAIL_ALIGNMENT {
            get {
                return ResourceManager.GetString("TAB_TITLE_RAIL_ALIGNMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Parcel. 
        /// </summary>
        internal static string TAB_TITLE_PARCEL {
            get {
                return ResourceManager.GetString("TAB_TITLE_PARCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Pipe Network Section. 
        /// </summary>
        internal static string TAB_TITLE_PIPE_NETWORK_SECTION {
            get {
                return ResourceManager.GetString("TAB_TITLE_PIPE_NETWORK_SECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Pipe Network. 
        /// </summary>
        internal static string TAB_TITLE_PIPENETWORKS {
            get {
                return ResourceManager.GetString("TAB_TITLE_PIPENETWORKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Profile. 
        /// </summary>
        internal static string TAB_TITLE_PROFILE {
            get {
                return ResourceManager.GetString("TAB_TITLE_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Profile View. 
        /// </summary>
        internal static string TAB_TITLE_PROFILE_VIEW {
            get {
                return ResourceManager.GetString("TAB_TITLE_PROFILE_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Sample Line. 
        /// </summary>
        internal static string TAB_TITLE_SAMPLE_LINE {
            get {
                return ResourceManager.GetString("TAB_TITLE_SAMPLE_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Sample Line Group. 
        /// </summary>
        internal static string TAB_TITLE_SAMPLE_LINE_GROUP {
            get {
                return ResourceManager.GetString("TAB_TITLE_SAMPLE_LINE_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Section. 
        /// </summary>
        internal static string TAB_TITLE_SECTION {
            get {
                return ResourceManager.GetString("TAB_TITLE_SECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Sheet. 
        /// </summary>
        internal static string TAB_TITLE_SECTION_SHEET {
            get {
                return ResourceManager.GetString("TAB_TITLE_SECTION_SHEET", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Section View. 
        /// </summary>
        internal static string TAB_TITLE_SECTION_VIEW {
            get {
                return ResourceManager.GetString("TAB_TITLE_SECTION_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Subassembly. 
        /// </summary>
        internal static string TAB_TITLE_SUBASSEMBLY {
            get {
                return ResourceManager.GetString("TAB_TITLE_SUBASSEMBLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Surface Data Reference. 
        /// </summary>
        internal static string TAB_TITLE_SURFACE_DATA_REFERENCE {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURFACE_DATA_REFERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Surface Grid. 
        /// </summary>
        internal static string TAB_TITLE_SURFACE_GRID {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURFACE_GRID", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Surface Grid Volume. 
        /// </summary>
        internal static string TAB_TITLE_SURFACE_GRID_VOL {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURFACE_GRID_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Surface TIN. 
        /// </summary>
        internal static string TAB_TITLE_SURFACE_TIN {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURFACE_TIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Surface TIN Volume. 
        /// </summary>
        internal static string TAB_TITLE_SURFACE_TIN_VOL {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURFACE_TIN_VOL", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Survey Figure. 
        /// </summary>
        internal static string TAB_TITLE_SURVEY_FIGURE {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURVEY_FIGURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Survey Network. 
        /// </summary>
        internal static string TAB_TITLE_SURVEY_NETWORK {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURVEY_NETWORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Survey Point. 
        /// </summary>
        internal static string TAB_TITLE_SURVEY_POINT {
            get {
                return ResourceManager.GetString("TAB_TITLE_SURVEY_POINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to View Frame. 
        /// </summary>
        internal static string TAB_TITLE_VIEW_FRAME {
            get {
                return ResourceManager.GetString("TAB_TITLE_VIEW_FRAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to View Frame Group. 
        /// </summary>
        internal static string TAB_TITLE_VIEW_FRAME_GROUP {
            get {
                return ResourceManager.GetString("TAB_TITLE_VIEW_FRAME_GROUP", resourceCulture);
            }
        }
    }
}
