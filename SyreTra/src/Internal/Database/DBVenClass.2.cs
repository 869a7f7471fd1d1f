using System.Xml.Serialization;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
    internal partial class DBVenClass
    {
        /// <summary>Override the clone method to ensure a valid independent clone is performed</summary>
        public override object Clone()
        {
            DBVenClass obj = MemberwiseClone() as DBVenClass;
            obj.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            obj.mapFieldManager();
            return obj;
        }
    }
}
