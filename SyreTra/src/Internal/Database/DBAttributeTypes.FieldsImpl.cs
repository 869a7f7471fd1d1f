/*
 * Maps each _etblAttributeTypes column to a typed property over the field collections declared in
 * the constructor. The key goes through readOnlyFields and the other columns go through fields.
 * The string setters turn null into an empty string and reject values over the column length. The
 * date getters map DBNull to Defaults.NullDate, and the audit columns are exposed only for
 * reading.
 */
using System;

namespace SyreTra.Internal.Database
{
	internal partial class DBAttributeTypes
	{
		public int idAttributeType
		{
			get => (int)readOnlyFields[IDATTRIBUTETYPE];
			set => readOnlyFields[IDATTRIBUTETYPE] = value;
		}

		public string cAttributeName
		{
			get => (string)fields[CATTRIBUTENAME];
			set
			{
				// A null value is stored as an empty string, so the getter never returns null
				// after a set.
				if (value == null)
				{
					fields[CATTRIBUTENAME] = string.Empty;
					return;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cAttributeName' in table '_etblAttributeTypes' accepts a maximum character length of 100.");
				}
				fields[CATTRIBUTENAME] = value;
			}
		}

		public string cAttributeDescription
		{
			get => (string)fields[CATTRIBUTEDESCRIPTION];
			set
			{
				if (value == null)
				{
					fields[CATTRIBUTEDESCRIPTION] = string.Empty;
					return;
				}
				else if (value.Length > 500)
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cAttributeDescription' in table '_etblAttributeTypes' accepts a maximum character length of 500.");
				}
				fields[CATTRIBUTEDESCRIPTION] = value;
			}
		}

		public int iAttributeLinkedID
		{
			get => (int)fields[IATTRIBUTELINKEDID];
			set => fields[IATTRIBUTELINKEDID] = value;
		}

		public bool bActiveAttribute
		{
			get => (bool)fields[BACTIVEATTRIBUTE];
			set => fields[BACTIVEATTRIBUTE] = value;
		}

		public int _etblAttributeTypes_iBranchID
		{
			get => (int)fields[_ETBLATTRIBUTETYPES_IBRANCHID];
			set => fields[_ETBLATTRIBUTETYPES_IBRANCHID] = value;
		}

		public DateTime _etblAttributeTypes_dCreatedDate
		{
			get
			{
				// A database NULL is returned as Defaults.NullDate, the same sentinel that Insert
				// and Update turn back into NULL.
				if (fields[_ETBLATTRIBUTETYPES_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[_ETBLATTRIBUTETYPES_DCREATEDDATE];
			}
		}

		public DateTime _etblAttributeTypes_dModifiedDate
		{
			get
			{
				if (fields[_ETBLATTRIBUTETYPES_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[_ETBLATTRIBUTETYPES_DMODIFIEDDATE];
			}
		}

		public int _etblAttributeTypes_iCreatedBranchID => (int)fields[_ETBLATTRIBUTETYPES_ICREATEDBRANCHID];

		public int _etblAttributeTypes_iModifiedBranchID => (int)fields[_ETBLATTRIBUTETYPES_IMODIFIEDBRANCHID];

		public int _etblAttributeTypes_iCreatedAgentID => (int)fields[_ETBLATTRIBUTETYPES_ICREATEDAGENTID];

		public int _etblAttributeTypes_iModifiedAgentID => (int)fields[_ETBLATTRIBUTETYPES_IMODIFIEDAGENTID];

		public override object Clone()
		{
			// MemberwiseClone copies only references, so the copy would share this object's field
			// manager. The manager is therefore cloned, and mapFieldManager is called on the copy
			// after the new manager is assigned.
			DBAttributeTypes dBAttributeTypes = MemberwiseClone() as DBAttributeTypes;
			dBAttributeTypes.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			dBAttributeTypes.mapFieldManager();
			return dBAttributeTypes;
		}
	}
}
