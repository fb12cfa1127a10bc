using UnityEngine;
using System;
using System.Collections.Generic;

namespace CyvoTro.BuildPipeline {
    /// <summary>
    /// Enum Pattern - 2
    /// Build Platform Like iOS, Android, WinRT, WindowsPhone etc
    /// Each Store has special characteristics - the users associated etc
    /// Each BuildStore needs additional BuildStores to complete the BuildPlatform.    
    /// </summary>
    [System.Serializable]
    public sealed class BuildPlatform {
        

        #region ---------------------------------- < CONSTANT > -------------------------------------
        public static readonly BuildPlatform iOS = new BuildPlatform() {

            Name = "Apple iOS",
            Stores = new List<BuildStore>(){ BuildStore.AppStore },
        };

        public static readonly BuildPlatform Android = new BuildPlatform() {

            Name = "Google Android",
            Stores = new List<BuildStore>(){ BuildStore.PlayStore, BuildStore.Amazon, BuildStore.Opera },
        };

        public static readonly BuildPlatform WinRT = new BuildPlatform() {

            Name = "Windows RT",
            Stores = new List<BuildStore>(){ BuildStore.WinStore, BuildStore.WinPhone8 },
        };

        public static readonly BuildPlatform Unknown = new BuildPlatform() {

            Name = "Unknown",
            Stores = new List<BuildStore>() { BuildStore.Unknown },
        };

        public static readonly BuildPlatform[] AllPlatforms = new BuildPlatform[]{ iOS, Android, WinRT, Unknown };
        #endregion -----------------------------------------------------------------------------------
		

        #region ------------------------------ < CONSTRUCTOR & PROPERTIES > --------------------------

        /// <summary>
        /// This constructor is made private to ensure that no one other then this class can create an instance.
        /// Also, the * = new * patter is used for instantiating the enum so that, proper constructors are called for each field.
        /// Also, this looks more readable.
        /// </summary>
        private BuildPlatform() {

        }


        /// <summary>
        /// Name of the platform
        /// </summary>
        [SerializeField]
        private string _Name;
        /// <summary>
        /// Name of the platform
        /// </summary>
        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }


        /// <summary>
        /// List of Stores this platform has
        /// </summary>
        [SerializeField]
        private List<BuildStore> _Stores;
        /// <summary>
        /// List of Stores this platform has
        /// </summary>
        public List<BuildStore> Stores {
            get {
                return _Stores;
            }
            set {
                _Stores = value;
            }
        }
        #endregion ------------------------------------------------------------------------------------
    }
}
