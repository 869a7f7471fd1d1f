/*
 * Keeps the delivery addresses of one DrCrAccount in memory, loading them when the account already
 * has an id and saving each in turn. SetDefault clears the default flag on every entry but the
 * chosen one. GetDefault falls back to the only entry, then to the first, and when the list is
 * empty creates a default entry with the default address code. Add assigns the owning account and
 * rejects a second address with the same code id.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using SyreTra.Internal.Database;
using SyreTra.Internal;

namespace SyreTra
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class DeliveryAddressCollection : CollectionBase
	{
		private DrCrAccount owner;
		private DeliveryAddress defaultAddress = null;
		private ArrayList deletedItems = new ArrayList();

		internal DeliveryAddressCollection( DrCrAccount account )
		{
			owner = account;

			// An unsaved account, with ID zero, has no stored addresses to load.
			if ( owner.ID != 0 )
			{
				LoadAddresses();
			}
		}

		public void SetDefault( DeliveryAddress newDefaultAddress )
		{
			if ( !InnerList.Contains( newDefaultAddress ) )
				throw new EvolutionException( "The new default delivery address must be an object in the current collection." );

			// Already the default, so nothing changes.
			if ( newDefaultAddress.IsDefault )
				return;

			foreach ( DeliveryAddress dAddress in InnerList )
			{
				if ( dAddress == newDefaultAddress )
					dAddress.IsDefault = true;
				else
					dAddress.IsDefault = false;
			}
		}

		// Retrieves the current default address
		public Address GetDefault()
		{
			// A single address is used even when its default flag is not set.
			if ( InnerList.Count == 1 )
			{
				DeliveryAddress da = (DeliveryAddress)InnerList[0];
				return da.Address;
			}
			else
			{
				foreach ( DeliveryAddress da in InnerList )
					if ( da.IsDefault )
					{
						return da.Address;
					}

				if ( InnerList.Count > 0 )
				{
					DeliveryAddress da = (DeliveryAddress)InnerList[0];
					return da.Address;
				}
				else
				{
					Console.WriteLine( "Delivery address generated." );
					DeliveryAddress da = new DeliveryAddress();
					da.Code = DeliveryAddressCode.GetDefault();
					da.Account = owner;
					da.IsDefault = true;
					da.Address.IsDirty = false;
					Add( da );
					return da.Address;
				}
			}
		}

		// reads the delivery addresses from the internal file.
		internal void LoadAddresses()
		{
			InnerList.Clear();
			deletedItems.Clear();
			defaultAddress = null;

			foreach ( DeliveryAddress data in DeliveryAddress._Select( owner ) )
			{
				this.Add( data );
				if ( data.IsDefault )
					defaultAddress = data;
			}
		}

		public DeliveryAddress this[string code]
		{
			get
			{
				foreach ( DeliveryAddress da in InnerList )
				{
					// Codes match without regard to case, and no match throws rather than
					// returning null.
					if ( string.Compare( da.Code.Code, code, true ) == 0 )
						return da;
				}
				throw new EvolutionException( "No delivery address with code '{0}' was found on account '{1}'.", code, owner.Code );
			}
		}

		public new DeliveryAddress this[int index]
		{
			get
			{
				return (DeliveryAddress)InnerList[index];
			}
		}

		// adds a new delivery address 
		public void Add( DeliveryAddress data )
		{
			data.Account = owner;

			foreach ( DeliveryAddress da in InnerList )
			{
				// Duplicates are judged by code id, so two addresses with the same code cannot
				// both be held; the owner is assigned before the check runs.
				if ( da.CodeID == data.CodeID )
					throw data.generateDuplException();
			}
			InnerList.Add( data );
		}

		// adds a new delivery address with a specified code and address
		public void Add( string code, Address address )
		{
			DeliveryAddress addr = new DeliveryAddress();

			int id = DeliveryAddressCode.FindByCode( code );

			// An unknown code is created and saved at once, before the address uses it.
			if ( id > 0 )
			{
				addr.Code = new DeliveryAddressCode( id );
			}
			else
			{
				DeliveryAddressCode addrCode = new DeliveryAddressCode();
				addrCode.Code = code;
				addrCode.Save();
				Console.WriteLine( "Delivery address code generated: " + code );
				addr.Code = addrCode;
			}

			addr.Address = address;

			this.Add( addr );
		}

		internal void Save()
		{
			// A lone address is always saved as the default.
			if ( this.Count == 1 )
				this[0].IsDefault = true;

			foreach ( DeliveryAddress record in InnerList )
			{
				record.Save();
			}
		}
	}
}
