/*
 * An inventory segment type (_etblInvSegType), e.g. "Colour" or "Size", and the group of values
 * (_etblInvSegGroup) that belongs to one type. Written from their callers (InventorySegmentCollection).
 */
using System;
using System.Data.SqlClient;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// A segment type of segmented inventory items.
    /// </summary>
    public class InventorySegmentType
    {
        private DBInvSegType record = new DBInvSegType();

        public InventorySegmentType(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// The stored type with this description, or a new (unsaved, ID 0) one.
        /// </summary>
        public InventorySegmentType(string description)
        {
            SqlCommand cmd = new SqlCommand("select top 1 idInvSegType from _etblInvSegType where cDescription = @cDescription");
            cmd.Parameters.AddWithValue("@cDescription", description ?? string.Empty);
            object id = DatabaseContext.ExecuteCommandScalar(cmd);
            if (id == null || id == DBNull.Value)
                record.cDescription = description;
            else
                record.Get(Convert.ToInt32(id));
        }

        public int ID
        {
            get { return record.idInvSegType; }
        }

        public string Description
        {
            get { return record.cDescription; }
        }
    }

    /// <summary>
    /// The group of segment values of one segment type.
    /// </summary>
    public class InventorySegmentGroup
    {
        private DBInvSegGroup record = new DBInvSegGroup();

        public InventorySegmentGroup(int id)
        {
            record.Get(id);
        }

        public InventorySegmentType SegmentType
        {
            get { return new InventorySegmentType(record.iInvSegTypeID); }
        }
    }
}
