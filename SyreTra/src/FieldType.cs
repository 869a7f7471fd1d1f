#region using

using System;

#endregion

namespace SyreTra
{
    /// <summary>
    /// An enumeration to specifiy the basic field data types
    /// </summary>
    public enum FieldType
    {
        /// <summary>A text value</summary>
        String = 0, 
        /// <summary>A number</summary>
        Integer = 1, 
        /// <summary>A floating point number</summary>
        Double = 2, 
        /// <summary>A date</summary>
        Date = 3,
        /// <summary>A true/false flag</summary>
        Bool = 4, 
        /// <summary>Constrainted text value</summary>
        LookUpList = 5,
    }
}
