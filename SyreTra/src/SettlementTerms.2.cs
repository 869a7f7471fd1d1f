using System;
using System.Data;

using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Represent a record of settlement terms in the ledger.
	/// </summary>
	public class SettlementTerms : BranchedRecordBase
	{
		private DBSettlementTerms record = new DBSettlementTerms();

		#region SettlementTerms()
		/// <summary>
		/// Instantiates a new, unsaved settlement terms record.
		/// </summary>
		public SettlementTerms() { }

		#endregion

		#region SettlementTerms( int )
		/// <summary>
		/// Instantiates a new class with the settlement term's unique identifier.
		/// </summary>
		public SettlementTerms( int id )
		{
			record.Get( id );
		}
		#endregion

		#region SettlementTerms( string )
		/// <summary>
		/// Instantiates a new class with the settlement term's code.
		/// </summary>
		public SettlementTerms( string code )
		{
			// Quotes are doubled so the code is embedded as an SQL string literal; a null code
			// searches for an empty code.
			int id = DBSettlementTerms.GetID( string.Format( "cSettlementcode = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ) ) );
			// GetID returns -1 when nothing is found.
			if ( id == -1 )
				throw new EvolutionException( "Settlement terms with code '{0}' does not exist.", code );

			record.Get( id );
		}
		#endregion

		#region OnSave

		/// <summary>
		/// Saves or creates the settlement terms in the ledger.
		/// </summary>
		protected internal override void OnSave()
		{
			if ( ID == 0 )
			{
				// Code uniqueness is checked only on insert; updates cannot change the code
				// anyway.
				if ( FindByCode( Code ) != -1 )
					throw new EvolutionException( "Settlement terms with code '{0}' already exists.", Code );

				record.Insert();
			}
			else
				record.Update();
		}
		#endregion

		#region OnDelete

		/// <summary>
		/// Deletes this object from the ledger.
		/// </summary>
		protected internal override void OnDelete()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region List
		/// <summary>
		/// Returns a a list of settlement term criteria as specified by the SQL <paramref name="criteria">where clause</paramref>.
		/// </summary>
		/// <param name="criteria">
		/// The <a href="http://en.wikipedia.org/wiki/Where_(SQL)">where clause</a> as specified in SQL-89.
		/// For example: <c>cSettlementCode = "CASH"</c>.
		/// </param>
		/// <returns>A <see cref="T:DataTable"/> with results matching the <paramref name="criteria"/>.</returns>
		public DataTable List( string criteria )
		{
			// The criteria are passed through as a raw where clause.
			return DBSettlementTerms.List( string.Empty, criteria );
		}
		#endregion
		#region Find

		/// <summary>
		/// Returns the identifier relative to the specified <paramref name="criteria"/>.
		/// </summary>
		/// <param name="criteria">
		/// The SQL <a href="http://en.wikipedia.org/wiki/Where_(SQL)">where clause</a> as specified in SQL-89.
		/// For example: <c>cSettlementCode = "CASH"</c>.
		/// </param>
		/// <returns>The identifier relative to the specified criteria.</returns>
		public static int Find( string criteria )
		{
			return DBSettlementTerms.GetID( criteria );
		}

		/// <summary>
		/// Returns the identifier relative to the specified <paramref name="code">settlement term's code</paramref>.
		/// </summary>
		/// <param name="code">The settlement term's code. For example: <c>EOM</c> for end-of-month.</param>
		/// <returns>The identifier relative to the specified code.</returns>
		public static int FindByCode( string code )
		{
			// Single quotes are escaped the same way as in the code constructor.
			return Find( String.Format( "cSettlementCode = '{0}'", ( code ?? string.Empty ).Replace( "'", "''" ) ) );
		}
		#endregion

		#region Get
		/// <summary>
		/// Returns a new instance of the class relative to the <paramref name="criteria">query</paramref> specified.
		/// </summary>
		/// <param name="criteria">
		/// The SQL <a href="http://en.wikipedia.org/wiki/Where_(SQL)">where clause</a> as specified in SQL-89.
		/// For example: <c>cSettlementCode = "CASH"</c>.
		/// </param>
		/// <returns>A new instance of the class.</returns>
		public static SettlementTerms Get( string criteria )
		{
			int id = Find( criteria );
			// A missing record gives null rather than an exception, unlike the code constructor.
			if ( id == -1 )
				return null;
			else
				return new SettlementTerms( id );
		}

		/// <summary>
		/// Returns a new instance of the class relative to the <paramref name="code">settlement term's code</paramref> specified.
		/// </summary>
		/// <param name="code">The settlement term's code. For example: <c>EOM</c> for end-of-month.</param>
		/// <returns>A new instance of the class.</returns>
		public static SettlementTerms GetByCode( string code )
		{
			int id = FindByCode( code );
			if ( id == -1 )
				return null;
			else
				return new SettlementTerms( id );
		}
		#endregion

		#region ID
		/// <summary>
		/// Gets the unique database identifier.
		/// </summary>
		public override int ID
		{
			get { return record.idSettlementTerms; }
		}
		#endregion
		#region LongID
		/// <summary>
		/// Gets the unique database identifier.
		/// </summary>
		public override long LongID
		{
			get { return record.idSettlementTerms; }
		}
		#endregion

		#region BranchID
		/// <summary>
		/// Gets and sets the branch identifier.
		/// </summary>
		internal override int getBranchID()
		{
			return record.BranchID;
		}
		/// <summary>
		/// Gets and sets the branch identifier.
		/// </summary>
		internal override void setBranchID( int value )
		{
			record.BranchID = value;
		}
		#endregion

		#region Code
		/// <summary>
		/// Gets and sets the settlement terms code.
		/// </summary>
		/// <exception cref="EvolutionException">If the code of an existing settlement terms code is modified.</exception>
		public string Code
		{
			get { return record.cSettlementCode; }
			set
			{
				// The code is fixed once saved; setting it again to the same value is allowed.
				if ( ID != 0 && record.cSettlementCode != value )
					throw new EvolutionException( "The code of an existing settlement terms record cannot be changed" );

				record.cSettlementCode = value;
			}
		}
		#endregion

		#region Description
		/// <summary>
		/// Gets or sets the settlement term's description.
		/// </summary>
		public string Description
		{
			get { return record.cSettlementDescription; }
			set { record.cSettlementDescription = value; }
		}
		#endregion

		#region Days
		/// <summary>
		/// Gets or sets the number of days relative to the <see cref="Base"/> that the settlement terms apply to.
		/// </summary>
		public int Days
		{
			get { return record.iSettlementDays; }
			set { record.iSettlementDays = value; }
		}
		#endregion

		#region Base
		/// <summary>
		/// Gets or sets the base <see cref="AgeingDate">date</see> for <see cref="Days">settlement</see> to be applied on.
		/// </summary>
		public AgeingDate Base
		{
			// The ageing base is stored in the iPaymentMethod column.
			get { return ( AgeingDate )record.iPaymentMethod; }
			set { record.iPaymentMethod = ( int )value; }
		}
		#endregion

		#region DiscountPercentage
		/// <summary>
		/// Gets or sets the settlement terms discount percentage.
		/// </summary>
		/// <exception cref="EvolutionException">
		/// If the specified discount percentage is not in the range <c>0%..100%</c>, inclusively.
		/// </exception>
		public double DiscountPercentage
		{
			get { return record.fSettlementDisc; }
			set
			{
				// Both bounds are inclusive, so 0 and 100 are accepted.
				if ( value > 100 || value < 0 )
					throw new EvolutionException( "'{0}' is invalid as a settlement discount percentage.  Acceptable values: 0-100.", value );
				
				record.fSettlementDisc = value;
			}
		}
		#endregion
	}
}
