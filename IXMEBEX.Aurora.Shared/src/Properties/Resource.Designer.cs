namespace IXMEBEX.Aurora.Shared.Properties {
    using System;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IXMEBEX.Aurora.Shared.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The event log that the shared classes write to.
        /// </summary>
        public static string EventViewerFolder {
            get { return ResourceManager.GetString("EventViewerFolder", resourceCulture); }
        }

        /// <summary>
        /// The remoting name under which a verification unit serves IVerifier.
        /// </summary>
        public static string VerifierServiceType {
            get { return ResourceManager.GetString("VerifierServiceType", resourceCulture); }
        }
    }
}
