/*
 * Represents one cell of the customer discount matrix: a percentage stored at an X and Y position,
 * per branch. Find and the position look-ups return -1 when no cell matches, and the Get methods
 * then return null. ReturnPercentage resolves a customer code and an inventory item code to a cell
 * position through the nested SalesDiscMatrixOwner, then returns that cell's percentage, or 0 when
 * no cell exists. OnSave refuses to insert a second cell at a position already in use.
 */
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using SyreTra.Internal.Database;

namespace SyreTra
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CustomerDiscMatrix: BranchedRecordBase
	{
		#region Private Class
		/// <summary>
		/// Works out the matrix coordinates for a customer and item pair once, in its constructor;
		/// XPos and YPos expose the result.
		/// </summary>
		private class SalesDiscMatrixOwner
		{
			private Customer account;
			private InventoryItem item;
			private int xPos;
			private int yPos;

			internal SalesDiscMatrixOwner(string accCode, string itemCode)
			{
				item = null;
				account = null;
				this.xPos = 0;
				this.yPos = 0;

				// The customer's own discount matrix ID becomes the X position, and when it is
				// zero the customer group's value is used; an unknown code leaves X at 0.
				if (Customer.FindByCode(accCode) != -1)
				{
					account = new Customer(accCode);
					this.xPos = account.DiscMtrxID;

					if (Utils.IsNullOrValue(this.xPos, 0) && (account.Group != null))
						this.xPos = account.Group.DiscMtrxID;
				}

				// Y is found the same way from the item's sales matrix ID and then its group's, so
				// a customer ID of 0 with group 3 and an item ID of 5 give the cell at XPos 3,
				// YPos 5.
				if (InventoryItem.FindByCode(itemCode) != -1)
				{
					item = new InventoryItem(itemCode);
					this.yPos = item.SalesMtrxID;

					if (Utils.IsNullOrValue(this.yPos, 0) && (item.Group != null))
						this.yPos = item.Group.SalesMtrxID;
				}

				Initialise(this.xPos, this.yPos);
			}

			internal int XPos
			{
				get;
				set;
			}

			internal int YPos
			{
				get;
				set;
			}

			private void Initialise(int xPos, int yPos)
			{
				this.XPos = xPos;
				this.YPos = yPos;
			}
		}
		#endregion
		#region Private Members
		// create object for working with individual db records
		private DBDrDiscMx record = new DBDrDiscMx();

		#endregion

		#region Constructors

		internal CustomerDiscMatrix()
		{
		}

		internal CustomerDiscMatrix(int id) // constructor
		{
			// initialise the created object with the selected db record
			this.record.Get(id);
		}

		internal CustomerDiscMatrix(int xPosition, int yPosition)
		{
			// initialise the created object with the identified db record
			this.record.Get(DBDrDiscMx.GetID(string.Format("XPos = {0} and YPos = {1}", xPosition, yPosition)));
		}
		#endregion

		#region BranchedRecordBase abstract method implementations.
		internal override int getBranchID()
		{
			return this.record.BranchID;
		}

		internal override void setBranchID(int value)
		{
			this.record.BranchID = value;
		}
		#endregion

		#region Publicly Exposed Properties

		public override int ID
		{
			get { return this.record.idDrDiscMx; }
		}

		public override long LongID
		{
			get { return this.record.idDrDiscMx; }
		}

		public int XPosition
		{
			get {return this.record.XPos;}
			set {this.record.XPos = value;}
		}

		public int YPosition
		{
			get {return this.record.YPos;}
			set {this.record.YPos = value;}
		}

		public double Percentage
		{
			get {return this.record.Percentage;}
			set {this.record.Percentage = value;}
		}
		#endregion

		#region Class Methods

		public static int Find(string criteria)
		{
			return DBDrDiscMx.GetID(criteria);
		}

		public static int FindByPosition(int xPosition, int yPosition)
		{
			return Find(string.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
		}

		internal static CustomerDiscMatrix Get(string criteria)
		{
			int id = Find(criteria);
			if (id == -1) // not found
				return null;

			return new CustomerDiscMatrix(id);
		}

		internal static CustomerDiscMatrix GetByPosition(int xPosition, int yPosition)
		{
			int id = Find(string.Format("XPos = {0} and YPos = {1}", xPosition, yPosition));
			if (id == -1) // not found
				return null;

			return new CustomerDiscMatrix(id);
		}

		///<summary>
		///Saves the object to the database. If the ID is 0 then a new row is created, otherwise the matching object is updated.
		///</summary>
		protected internal override void OnSave()
		{
			if (this.record.idDrDiscMx == 0) // insert
			{
				// Positions must be unique: inserting at an occupied X and Y throws, while updates
				// are not checked.
				if (FindByPosition(this.XPosition, this.YPosition) != -1)
					throw new EvolutionException("A discount matrix catalog with X-position '{0}' and Y-psoition '{1}'" +
						" already exists in the database.", this.XPosition, this.YPosition);

				this.record.Insert();
			}
			else // update
				this.record.Update();
		}

		// Implement list methods with specific return types
		public static DataTable List(string criteria)
		{
			return DBDrDiscMx.List(string.Empty, criteria);
		}

		internal static double ReturnPercentage(string accCode, string itemCode)
		{
			double result;

			SalesDiscMatrixOwner posmtx = new SalesDiscMatrixOwner(accCode, itemCode);

			// A customer or item with no matrix ID anywhere leaves its coordinate at 0, and the
			// lookup simply searches for that position.
			int mtrx_id = FindByPosition(posmtx.XPos, posmtx.YPos);

			if (mtrx_id != -1)
			{
				CustomerDiscMatrix mtrx = new CustomerDiscMatrix(mtrx_id);
				result = mtrx.Percentage;
			}
			else
				result = 0;

			return result;
		}
		#endregion
	}
}
