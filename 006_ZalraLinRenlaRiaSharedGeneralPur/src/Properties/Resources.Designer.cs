namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Properties {
    using System;
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Properties.Resources", typeof(Resources).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string RENLARIA_SERVICES_DATE_TIME_FORMAT {
            get {
                return ResourceManager.GetString("RENLARIA_SERVICES_DATE_TIME_FORMAT", resourceCulture);
            }
        }
        
        internal static string RENLARIA_SERVICES_DEFAULT_CONTENT_TYPE {
            get {
                return ResourceManager.GetString("RENLARIA_SERVICES_DEFAULT_CONTENT_TYPE", resourceCulture);
            }
        }
        
        internal static string RENLARIA_SERVICES_SUCCESSFUL_CODE {
            get {
                return ResourceManager.GetString("RENLARIA_SERVICES_SUCCESSFUL_CODE", resourceCulture);
            }
        }
    }
}
