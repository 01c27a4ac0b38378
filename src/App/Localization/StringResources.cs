/*
 * Gives typed access to localized strings through a ResourceManager. Each property reads its
 * lookup key from InternedStringPool at a fixed byte offset, and the manager's base name is read
 * the same way. Every lookup uses the culture held by the Culture property, which stays null until
 * a caller sets it. The offsets point at length prefixes inside the pool, so they remain valid
 * only while the pool's layout stays the same.
 */
namespace App.Localization {
    using System;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class StringResources {
        
        /// <summary>
        /// Built on first use by the ResourceManager getter and then reused for the rest of the
        /// process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// While this is null, ResourceManager falls back to the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // There is no locking, so concurrent first calls can each build a manager and the
                // last assignment wins. Every such manager reads the same base name from the same
                // assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name comes from pool offset 146, and resources are searched for in
                    // the assembly that contains this class.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(InternedStringPool.ReadString(146), typeof(StringResources).Assembly);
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
            // The field is static, so setting this changes the culture used by every property
            // below, for all callers.
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ClearingMemory {
            get {
                // GetString returns null when the key has no entry in the chosen culture or its
                // fallbacks. The key is decoded from the pool again on each access.
                return ResourceManager.GetString(InternedStringPool.ReadString(217), resourceCulture);
            }
        }
        
        internal static string CleraingMemory {
            get {
                // This is a separate property from ClearingMemory and reads a different key, at
                // offset 246, so the two can resolve to different entries.
                return ResourceManager.GetString(InternedStringPool.ReadString(246), resourceCulture);
            }
        }
        
        internal static string Converting {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(275), resourceCulture);
            }
        }
        
        internal static string DownloadingMeasurements {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(296), resourceCulture);
            }
        }
        
        internal static string DownloadingNames {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(343), resourceCulture);
            }
        }
        
        internal static string DownloadingXml {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(376), resourceCulture);
            }
        }
        
        internal static string ErrorInstrumentNoAnswer {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(405), resourceCulture);
            }
        }
        
        internal static string ErrorInstrumentNotReady {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(452), resourceCulture);
            }
        }
        
        internal static string ErrorInstrumentNotSupported {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(499), resourceCulture);
            }
        }
        
        internal static string ErrorNoError {
            get {
                // Like every property here, this is a lookup and not a constant, so a key with no
                // entry gives null instead of text.
                return ResourceManager.GetString(InternedStringPool.ReadString(554), resourceCulture);
            }
        }
        
        internal static string ErrorParsingError {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(579), resourceCulture);
            }
        }
        
        internal static string ErrorTranslatingGeneralObject {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(614), resourceCulture);
            }
        }
        
        internal static string ErrorUnknown {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(673), resourceCulture);
            }
        }
        
        internal static string ErrorUpload {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(698), resourceCulture);
            }
        }
        
        internal static string ErrorUploadLevelsNotSupported {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(721), resourceCulture);
            }
        }
        
        internal static string ErrorUploadStructureNameOverFlov {
            get {
                // The property name is used as it stands, and only the key at offset 780 decides
                // which entry is returned.
                return ResourceManager.GetString(InternedStringPool.ReadString(780), resourceCulture);
            }
        }
        
        internal static string ErrorUploadStructureNotSuppored {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(845), resourceCulture);
            }
        }
        
        internal static string FinishingOperation {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(908), resourceCulture);
            }
        }
        
        internal static string GeneralDownloading {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(945), resourceCulture);
            }
        }
        
        internal static string OldFirmware {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(982), resourceCulture);
            }
        }
        
        internal static string Progress {
            get {
                // The key offsets rise in declaration order, from 217 up to 1053, and each one
                // must land exactly on a length prefix in the pool.
                return ResourceManager.GetString(InternedStringPool.ReadString(1005), resourceCulture);
            }
        }
        
        internal static string UploadingSchema {
            get {
                return ResourceManager.GetString(InternedStringPool.ReadString(1022), resourceCulture);
            }
        }
        
        internal static string UploadingXml {
            get {
                // This key at offset 1053 is the last one in the sequence. A new property needs
                // its own key in the pool and the offset where that key begins.
                return ResourceManager.GetString(InternedStringPool.ReadString(1053), resourceCulture);
            }
        }
    }
}
