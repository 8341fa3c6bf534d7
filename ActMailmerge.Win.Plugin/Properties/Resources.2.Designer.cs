namespace ActMailmerge.Win.Plugin.Properties {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    internal class Resources {
        private static object resourceMan;

        private static object resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources() {
            ActMailmerge.Win.Plugin.Properties.Resources.InitializeRuntime();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("ActMailmerge.Win.Plugin.Properties.Resources", ActMailmerge.Win.Plugin.Properties.Resources.ToType(typeof(Resources).TypeHandle).Assembly);
                }
                return (ResourceManager)resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (CultureInfo)resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage Mail {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (DevExpress.Utils.Svg.SvgImage)ActMailmerge.Win.Plugin.Properties.Resources.GetResourceObject(ActMailmerge.Win.Plugin.Properties.Resources.GetResourceManager(), ActMailmerge.Win.Plugin.Properties.Resources.GetResourceName(3786), resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage Mail1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return (DevExpress.Utils.Svg.SvgImage)ActMailmerge.Win.Plugin.Properties.Resources.GetResourceObject(ActMailmerge.Win.Plugin.Properties.Resources.GetResourceManager(), ActMailmerge.Win.Plugin.Properties.Resources.GetResourceName(3798), resourceCulture);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            AppBootstrap.Bootstrapper.Warmup();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle e) {
            return Type.GetTypeFromHandle(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            return ResourceManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceName(int e) {
            return Localization2.StringResources.GetString(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object e, object o, object ac) {
            return ((ResourceManager)e).GetObject((string)o, (CultureInfo)ac);
        }
    }
}
