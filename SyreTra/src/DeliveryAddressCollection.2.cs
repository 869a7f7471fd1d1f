using SyreTra.Internal;
using SyreTra.Internal.Database;
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SyreTra
{
	/// <summary>	
	///	A collection of DeliveryAddress instances.
	///	</summary>
	///	<remarks>
	///	<para>
	///	You should not create an instance of this class yourself. You are rather 
	///	suppose to access this class through the DrCrAccount classes' Addresses property.
	///	If properly saved, the delivery addresses will automatically be saved with the owner.
	///	</para>
	///	</remarks>
	///	<example>
	///	<code>
	///	Customer c = new Customer();
	///	c.Code = "CUST01";
	///
	///	string code = "DEL1";
	///		
	///	DeliveryAddressCode delCode = new DeliveryAddressCode();	
	///	delCode.Code = code;
	///	delCode.Save();
	///
	///	Address address = new Address();
	///	address.Add("Test Addr");
	///	address.Add("Test Addr2");
	///
	///	DeliveryAddress deliveryAddress = new DeliveryAddress();	
	///	deliveryAddress.Code = delCode;
	///	deliveryAddress.Address = address;
	///	
	/// // Adding a delivery address using the collection	
	///	c.Addresses.Add(deliveryAddress);
	/// c.Save();
	///	</code>
	///	</example>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class DeliveryAddressCollection : CollectionBase
	{
		private DrCrAccount owner;

		private DeliveryAddress defaultAddress;
		private ArrayList deletedItems = new ArrayList();

		internal DeliveryAddressCollection(DrCrAccount account)
		{
			owner = account;
			// A new unsaved owner has no stored addresses to load.
			if(owner.ID != 0)
				LoadAddresses();
		}

		/// <summary>
		/// Sets a new default address for the account's delivery addresses. To get
		/// the default address, use the account's DeliveryAddress property.
		/// </summary>
		/// <param name="newDefaultAddress">The new default delivery address
		/// instance</param>
		/// <exception cref="EvolutionException">If newDefaultAddress is not a 
		/// valid delivery address instance in the current collection.</exception>
		public void SetDefault(DeliveryAddress newDefaultAddress)
		{
			if (!this.InnerList.Contains(newDefaultAddress))
				throw new EvolutionException("The new default delivery address must be an object in the current collection.");

			// Already default means the other flags are left as they are.
			if (newDefaultAddress.IsDefault)
				return;
			// Exactly one address ends up flagged default, the given one.
			foreach (DeliveryAddress daddr in this.InnerList)
			{
				if (daddr == newDefaultAddress)
					daddr.IsDefault = true;
				else
					daddr.IsDefault = false;
			}
		}

		/// <summary>
		/// Returns the default delivery address, generating one if the collection is empty
		/// </summary>
		/// <returns>The default address</returns>
		public Address GetDefault()
		{
			// A single address is returned as the default whatever its IsDefault flag.
			if (this.InnerList.Count == 1)
			{
				DeliveryAddress defaultDeliveryAddress = this.InnerList[0] as DeliveryAddress;
				return defaultDeliveryAddress.Address;
			}

			foreach (DeliveryAddress daddr in this.InnerList)
			{
				if (daddr.IsDefault)
					return daddr.Address;
			}

			// With no flagged default the first address is used.
			if (this.InnerList.Count > 0)
			{
				DeliveryAddress defaultDeliveryAddress = this.InnerList[0] as DeliveryAddress;
				return defaultDeliveryAddress.Address;
			}


			Console.WriteLine("Delivery address generated.");
			DeliveryAddress generatedDeliveryAddress = new DeliveryAddress();
			generatedDeliveryAddress.Code = DeliveryAddressCode.GetDefault();
			generatedDeliveryAddress.Account = owner;
			generatedDeliveryAddress.IsDefault = true;
			// The generated address is marked not dirty so that it does not count as a user edit.
			generatedDeliveryAddress.Address.IsDirty = false;
			// Adding it puts it in the collection, so later calls return it instead of generating
			// another.
			this.Add(generatedDeliveryAddress);
			return generatedDeliveryAddress.Address;
		}

		internal void LoadAddresses()
		{
			// Reloading discards unsaved additions and pending deletions.
			InnerList.Clear();
			deletedItems.Clear();
			defaultAddress = null;
			foreach (DeliveryAddress addr in DeliveryAddress._Select(owner))
			{
				this.Add(addr);
				if (addr.IsDefault)
					this.defaultAddress = addr;
			}
		}

		/// <summary>
		/// Returns a DeliveryAddress based on its DeliveryAddress code
		/// </summary>
		public DeliveryAddress this[string code]
		{
			get
			{
				foreach (DeliveryAddress addr in InnerList)
				{
					// Codes are compared case-insensitively, and a miss throws instead of
					// returning null.
					if (String.Compare(addr.Code.Code, code, true) == 0)
						return addr;
				}

				throw new EvolutionException("No delivery address with code '{0}' was found on account '{1}'.", code, owner.Code);
			}
		}

		/// <summary>
		/// Returns a DeliveryAddress based on its index number in the collection
		/// </summary>
		public DeliveryAddress this[int index]
		{
			get
			{
				return (DeliveryAddress)InnerList[index];
			}
		}

		/// <summary>
		/// Add a DeliveryAddress instance to the collection. If properly saved,
		/// the delivery address will automatically be saved to its account.
		/// </summary>
		/// <param name="data">The delivery address instance</param>
		/// <exception cref="EvolutionException">If a delivery address with the same
		/// code already exists in the collection</exception>
		public void Add(DeliveryAddress data)
		{
			// The owner is assigned before the duplicate check, so even a rejected address is left
			// pointing at this account.
			data.Account = owner;
			// Two addresses with the same code ID in one collection are rejected.
			foreach (object addr in InnerList)
				if (((DeliveryAddress)addr).CodeID == data.CodeID)
					throw data.generateDuplException();

			this.InnerList.Add(data);
		}

		/// <summary>
		/// Adds a delivery address with the given code and address
		/// </summary>
		/// <param name="code">Delivery address code</param>
		/// <param name="address">Delivery address</param>
		/// <exception cref="EvolutionException">If a delivery address with the same
		/// code already exists in the collection</exception>
		public void Add(string code, Address address)
		{
			DeliveryAddress delivery = new DeliveryAddress();
			int codeID = DeliveryAddressCode.FindByCode(code);

			// An unknown code is created and saved at once, even if the address itself is never
			// saved.
			if (codeID > 0)
				delivery.Code = new DeliveryAddressCode(codeID);
			else
			{
				DeliveryAddressCode newCode = new DeliveryAddressCode();
				newCode.Code = code;
				newCode.Save();
				Console.WriteLine("Delivery address code generated: " + code);

				delivery.Code = newCode;
			}

			delivery.Address = address;
			this.Add(delivery);
		}

		internal void Save()
		{
			// A lone address is made the default before saving.
			if (this.Count == 1)
				this[0].IsDefault = true;
			foreach (object data in this.InnerList)
				((DeliveryAddress)data).Save();
		}
	}
}
