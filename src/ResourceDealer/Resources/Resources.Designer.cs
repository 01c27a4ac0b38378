namespace ResourceDealer.Resources {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ResourceDealer.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_ST_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_ST_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_ST_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_ST_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_ST_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_ST_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("U_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("U_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("U_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_UP_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("U_UP_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_UP_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("U_UP_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_UP_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("U_UP_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("R2_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("R2_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("R2_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2_7_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("R2_7_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2_7_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("R2_7_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2_7_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("R2_7_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2P2_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("R2P2_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2P2_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("R2P2_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2P2_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("R2P2_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2P2_7_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("R2P2_7_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2P2_7_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("R2P2_7_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R2P2_7_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("R2P2_7_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap P2_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("P2_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap P2_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("P2_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap P2_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("P2_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap P2_7_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("P2_7_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap P2_7_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("P2_7_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap P2_7_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("P2_7_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("S_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("S_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("S_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("S_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("S_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("S_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_7_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("S_7_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_7_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("S_7_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap S_7_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("S_7_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("V_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("V_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("V_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("V_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("V_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("V_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_7_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("V_7_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_7_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("V_7_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_7_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("V_7_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("R_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("R_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap R_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("R_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_3_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("U_3_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_3_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("U_3_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_3_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("U_3_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_3S_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("U_3S_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_3S_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("U_3S_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_3S_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("U_3S_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("U_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("U_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("U_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_5_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("U_5_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_5_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("U_5_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap U_5_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("U_5_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_5_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("V_5_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_5_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("V_5_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap V_5_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("V_5_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_3_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_S_3_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_3_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_S_3_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_3_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_S_3_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_S_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_S_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_S_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_S_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_S_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_S_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_S_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_V_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_V_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_V_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_V_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_V_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_V_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_3_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_L_3_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_3_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_L_3_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_3_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_L_3_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_L_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_L_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_L_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_L_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_L_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_L_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_L_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_3_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_D_3_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_3_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_D_3_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_3_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_D_3_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_D_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_D_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_D_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_D_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_D_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_D_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_D_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_F_0_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_F_0_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_F_0_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_F_0_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_F_0_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_F_0_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_3_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_U_3_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_3_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_U_3_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_3_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_U_3_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_U_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_U_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_U_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_U_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_U_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_U_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_UP_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("H_U_UP_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_UP_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("H_U_UP_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap H_U_UP_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("H_U_UP_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_4_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("G_4_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_4_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("G_4_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_4_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("G_4_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("G_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("G_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("G_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap F_2_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("F_2_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap F_2_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("F_2_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap F_2_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("F_2_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_3_BTN_Normal {
            get {
                object obj = ResourceManager.GetObject("G_3_BTN_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_3_BTN_WarnState {
            get {
                object obj = ResourceManager.GetObject("G_3_BTN_WarnState", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap G_3_BTN_Disable {
            get {
                object obj = ResourceManager.GetObject("G_3_BTN_Disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap NoContent_BTN_3 {
            get {
                object obj = ResourceManager.GetObject("NoContent_BTN_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
