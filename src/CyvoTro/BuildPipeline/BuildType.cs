using UnityEngine;
using System;

namespace CyvoTro.BuildPipeline {
    /// <summary>
    /// Build types decides the availability of the game
    /// e.g Free, Fremium, Trial, Paid etc
    /// Each BuildType is associated with a Define Symbol so that we can use #if-#else-#elif blocks.
    /// e.g TRIAL for Trial build, PAID for Paid Build and so on.
    /// All such Define Symbols starts with TYPE_PREFIX
    /// </summary>
    [System.Serializable]
    public sealed class BuildType {

        #region ---------------------------------- < CONSTANT > -------------------------------------
        /// <summary>
        /// All Define Symbols for a BuildType starts with this prefix
        /// </summary>
        public static readonly string DefinePrefix = "TYPE_";

        public static readonly BuildType Free           = new BuildType(){ Name = "Free",           Description = "Completely free, never pay",                 DefineSymbol = "FREE"           };
        public static readonly BuildType Fremium        = new BuildType(){ Name = "Fremium",        Description = "Free with in-app purchases",                 DefineSymbol = "FREMIUM"        };
        public static readonly BuildType Paid           = new BuildType(){ Name = "Paid",           Description = "One time full purchase only",                DefineSymbol = "PAID"           };
        public static readonly BuildType Premium        = new BuildType(){ Name = "Premium",        Description = "Paid with in-app purchases",                 DefineSymbol = "PREMIUM"        };
        public static readonly BuildType Trial          = new BuildType(){ Name = "Trial",          Description = "With limited content only",                  DefineSymbol = "TRIAL"          };
        public static readonly BuildType TrialWithFull  = new BuildType(){ Name = "Trial with Full",Description = "Convertible to full with in-app purchases",   DefineSymbol = "TRIALWITHFULL"  };
        public static readonly BuildType None           = new BuildType(){ Name = "None",           Description = "Freebee, you are the boss!"                                                  };

        public static readonly BuildType[] AllTypes = new BuildType[]{ Free,Fremium,Paid,Premium,Trial,TrialWithFull, None };
        #endregion -----------------------------------------------------------------------------------
		

        #region ------------------------------ < CONSTRUCTOR & PROPERTIES > --------------------------
        /// <summary>
        /// This constructor is made private to ensure that no one other then this class can create an instance.
        /// Also, the * = new * patter is used for instantiating the enum so that, proper constructors are called for each field.
        /// Also, this looks more readable.
        /// </summary>
        private BuildType() {
            
        }


        /// <summary>
        /// Name of the build system
        /// </summary>
        [SerializeField]
        private string _Name;
        /// <summary>
        /// Name of the build system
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
        /// Description of the build system
        /// </summary>
        [SerializeField]
        private string _Description;
        /// <summary>
        /// Description of the build system
        /// </summary>
        public string Description {
            get {
                return _Description;
            }
            set {
                _Description = value;
            }
        }


        /// <summary>
        /// Every Define Symbol associated with a BuildType _starts with_ TYPE_
        /// </summary>
        [SerializeField]
        private string _DefineSymbol;
        /// <summary>
        /// Every Define Symbol associated with a BuildType _starts with_ TYPE_        
        /// </summary>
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
