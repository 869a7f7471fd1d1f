/*
 * Maps one area row, keyed by a code, onto a DBAreas record that the properties pass through, with
 * lookups by criteria or code that return -1 when missing. OnSave requires a non-empty code that
 * no other area uses before inserting a new row or updating a loaded one.
 */
using System;
using SyreTra.Internal.Database;
using System.Runtime.InteropServices;


namespace SyreTra
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Area : BranchedRecordBase
    {
        private DBAreas record = new DBAreas();

        public Area()
        {
        }

        public Area(int id)
        {
            record.Get(id);
        }

        /// <summary>
        /// Throws instead of leaving an empty object when the code is unknown.
        /// </summary>
        public Area(string code)
        {
            int t = FindByCode(code);
            if (t == -1)
            {
                throw new EvolutionException(string.Format("Area '{0}' not found",code));
            }
            record.Get(t);
        }

        public static int Find(string criteria)
        {
            return DBAreas.GetID(criteria);
        }

        public static int FindByCode(string code)
        {
            // Quotes in the code are doubled, so North's becomes Code = 'North''s'.
            return Find(string.Format("Code = '{0}'", (code ?? string.Empty).Replace("'", "''")));
        }

        protected internal override void OnSave()
        {
            RejectEmpty(Code, "Area code cannot be empty.");
            // The duplicate check runs the same query as FindByCode for the current code.
            RejectDuplicate(Find(string.Format("Code = '{0}'", (Code ?? string.Empty).Replace("'", "''"))), new EvolutionException("An Area with code '{0}' already exists.", Code));
            // A zero ID means the row has not been inserted yet.
            if (ID == 0)
            {
                record.Insert();
            }
            else
            {
                record.Update();
            }
        }

        public override int ID
        {
            get { return record.idAreas; }
        }

        public override long LongID
        {
            get { return record.idAreas; }
        }

        internal override int getBranchID()
        {
            return record.BranchID;
        }

        internal override void setBranchID(int value)
        {
            record.BranchID = value;
        }

        public string Code
        {
            get
            {
                return record.Code;
            }
            set
            {

                record.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return record.Description;
            }
            set
            {
                record.Description = value;
            }
        }
    }
}
