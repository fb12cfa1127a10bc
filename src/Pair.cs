using UnityEngine;
using System;

/// <summary>
/// Simple pair class
/// </summary>
[System.Serializable]
public class Pair {

	#region ---------------------------------- < CONSTANT > -------------------------------------
	#endregion -----------------------------------------------------------------------------------
		

	#region ------------------------------ < CONSTRUCTOR & PROPERTIES > --------------------------
	
    /// <summary>
    /// Value 1
    /// </summary>
    [SerializeField]
    private string _Value1;
    /// <summary>
    /// Value 1
    /// </summary>
    public string Value1 {
        get {
            return _Value1;
        }
        set {
            _Value1 = value;
        }
    }


    /// <summary>
    /// Value 2
    /// </summary>
    [SerializeField]
    private string _Value2;
    /// <summary>
    /// Value 2    
    /// </summary>
    public string Value2 {
        get {
            return _Value2;
        }
        set {
            _Value2 = value;
        }
    }
    #endregion ------------------------------------------------------------------------------------
}
