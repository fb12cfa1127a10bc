using UnityEngine;
using System;

namespace CyvoTro.BuildPipeline {
    /// <summary>
    /// Enum Pattern - 2
    /// Build Stores like Google Play, Amazon, Apple Store, Windows Phone Store etc
    /// Each BuildStore is associated with a Define Symbol so that we can use #if-#else-#elif blocks.
    /// e.g STORE_GOOGLEPLAY for Google Play, STORE_AMAZON for Amazon Appstore, and so on.
    /// All such Define Symbols starts with STORE_PREFIX
    /// </summary>
    [System.Serializable]
    public sealed class BuildStore {

        #region ---------------------------------- < CONSTANT > -------------------------------------

        /// <summary>
        /// All Define Symbols for a BuildStore starts with this prefix
        /// </summary>
        public static readonly string DefinePrefix = "STORE_";

        public static readonly BuildStore AppStore      = new BuildStore(){ Name = "App Store",             DefineSymbol = "APPSTORE"       };
        public static readonly BuildStore PlayStore     = new BuildStore(){ Name = "Google Play Store",     DefineSymbol = "PLAYSTORE"      };
        public static readonly BuildStore Amazon        = new BuildStore(){ Name = "Amazon Appstore",       DefineSymbol = "AMAZON"         };
        public static readonly BuildStore Opera         = new BuildStore(){ Name = "Opera Mobile Store",    DefineSymbol = "OPERA"          };
        public static readonly BuildStore WinPhone8     = new BuildStore(){ Name = "Windows Phone Store",   DefineSymbol = "WINPHONE8"      };
        public static readonly BuildStore WinStore      = new BuildStore(){ Name = "Windows Store",         DefineSymbol = "WINSTORE"       };
        public static readonly BuildStore Unknown       = new BuildStore(){ Name = "Unknown"                                                };

        #endregion -----------------------------------------------------------------------------------
		

        #region ------------------------------ < CONSTRUCTOR & PROPERTIES > --------------------------


        /// <summary>
        /// This constructor is made private to ensure that no one other then this class can create an instance.
        /// Also, the * = new * patter is used for instantiating the enum so that, proper constructors are called for each field.
        /// Also, this looks more readable.
        /// </summary>
        private BuildStore() {

        }

        /// <summary>
        /// Name of the Build Store
        /// </summary>
        [SerializeField]
        private string _Name;
        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }


        /// <summary>
        /// Every Define Symbol associated with a BuildStore _starts with_ STORE_
        /// </summary>
        [SerializeField]
        private string _DefineSymbol;
        public string DefineSymbol {
            get {
                return _DefineSymbol;
            }
            set {
                _DefineSymbol = DefinePrefix + value;
            }
        }

        #endregion ------------------------------------------------------------------------------------
    }
}
