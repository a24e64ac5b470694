namespace AuroraLicence.Properties {
    using System;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AuroraLicence.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The event log that the licence classes write to.
        /// </summary>
        internal static string EventViewerFolder {
            get { return ResourceManager.GetString("EventViewerFolder", resourceCulture); }
        }
    }
}
