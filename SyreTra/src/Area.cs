/*
 * Holds one sales area row in a DBAreas record. The constructors load it by ID or by code, the
 * properties read and write its fields directly, and OnSave checks the code before it inserts or
 * updates. Lookups build a SQL criteria string, with quotes doubled, and pass it to DBAreas.GetID,
 * which yields -1 when no row matches. An ID of 0 marks an area that has not been saved yet.
 */
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Area : BranchedRecordBase
	{
		private DBAreas record = new DBAreas();

		#region Constructors

		/// <summary>
		/// Initialies a new instance of the Area class in the unsaved state.
		/// </summary>
		public Area()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the Area class based on an existing Area record.
		/// </summary>
		/// <param name="id">The ID of the area to load.</param>
		public Area(int id)
		{
			record.Get(id);
		}

		/// <summary>
		/// Initializes a new instance of the Area class based on an existing Area record.
		/// </summary>
		/// <param name="code">The area code of the record to load.</param>
		public Area(string code)
		{
			// The code is turned into an ID first, so an unknown code throws here and record.Get
			// is never reached.
			int id = FindByCode(code);
			if (id == -1)
				throw new EvolutionException(string.Format("Area '{0}' not found", code));
			record.Get(id);
		}
        
		#endregion
		
		#region Static UI Methods

		/// <summary>
		/// Finds and returns the first Area that satisfies the criteria given as parameter.
		/// </summary>
		/// <param name="criteria">SQL criteria.</param>
		/// <returns>ID of the matching record or -1 if not found.</returns>
		public static int Find(string criteria)
		{
			return DBAreas.GetID(criteria);
		}

		/// <summary>
		/// Locates an Area record by its code.
		/// </summary>
		/// <param name="code">The area code to look for.</param>
		/// <returns>ID of the record or -1 if no match if found.</returns>
		public static int FindByCode(string code)
		{
			// Quotes are doubled before formatting: a code of A'1 gives the criteria Code =
			// 'A''1'. A null code formats as an empty string, which gives Code = ''.
			return Find(string.Format("Code = '{0}'", EscapeSql(code)));
		}

		private static string EscapeSql(string value)
		{
			// Doubling each single quote keeps the value inside its SQL string literal. Null is
			// passed through unchanged rather than throwing.
			return value == null ? null : value.Replace("'", "''");
		}

		#endregion
		
		#region RecordBase overrides

		/// <summary>Validates and commits to the Evolution database the data in the UI fields.</summary>
		protected internal override void OnSave()
		{
			RejectEmpty(Code, "Area code cannot be empty.");
			// The duplicate check runs on every save, updates included, and uses the same escaped
			// criteria as FindByCode.
			RejectDuplicate(Find(string.Format("Code = '{0}'", EscapeSql(Code))), new EvolutionException("An Area with code '{0}' already exists.", Code));
			
			// ID reads idAreas, which stays 0 until the first insert, so a new area is inserted
			// and a loaded one is updated.
			if (ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		#endregion


		#region Properties

		/// <summary>The unique system ID of the record.</summary>
		public override int ID
		{
			get { return record.idAreas; }
		}
	
		/// <summary>The unique system ID of the record.</summary>
		public override long LongID
		{
			get { return record.idAreas; }
		}


		/// <summary>
		/// Branch get and set go straight to the record's BranchID, so the branch base class works
		/// on the same field that is saved.
		/// </summary>
		internal override int getBranchID()
		{
			return record.BranchID;
		}


		internal override void setBranchID(int value)
		{
			record.BranchID = value;
		}

		/// <summary>The code of the area.</summary>
		public string Code
		{
			get { return record.Code; }
			set { record.Code = value; }
		}

		/// <summary>The description of the area</summary>
		public string Description
		{
			get { return record.Description; }
			set { record.Description = value; }
		}

		#endregion
	}
}
