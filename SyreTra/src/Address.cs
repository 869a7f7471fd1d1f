/*
 * Holds a postal address as six text lines plus a postal code, with a dirty flag that every setter
 * and constructor sets. An address can be built from parts or parsed from a newline-separated
 * string. It can be printed with or without blank lines. Condense rebuilds it with the blanks
 * squeezed out.
 */
using System;
using System.Data.SqlTypes;
using System.Text;
using System.Xml.Serialization;

namespace SyreTra
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Address
	{
		private string line1;
		private string line2;
		private string line3;
		private string line4;
		private string line5;
		private string line6;
		private string postalCode;

		/// <summary>
		/// Set by every property setter and constructor, and cleared by Condense on the copy it
		/// returns.
		/// </summary>
		internal bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		private bool isDirty = false;

		public string Line1
		{
			get { return line1; }
			set 
			{ 
				line1 = value; 
				isDirty = true; 
			}
		}
		public string Line2
		{
			get { return line2; }
			set 
			{ 
				line2 = value; 
				isDirty = true; 
			}
		}
		public string Line3
		{
			get { return line3; }
			set 
			{ 
				line3 = value; 
				isDirty = true; 
			}
		}
		public string Line4
		{
			get { return line4; }
			set 
			{ 
				line4 = value; 
				isDirty = true; 
			}
		}

		public string Line5
		{
			get { return line5; }
			set 
			{ 
				line5 = value; 
				isDirty = true; 
			}
		}

		public string Line6
		{
			get { return line6; }
			set 
			{ 
				line6 = value; 
				isDirty = true; 
			}
		}
		public string PostalCode
		{
			get { return postalCode; }
			set 
			{ 
				postalCode = value; 
				isDirty = true; 
			}
		}

		/// <summary>
		/// Line6 is not assigned here, so it stays null.
		/// </summary>
		public Address(string line1, string line2, string postalCode)
		{
			Line1 = line1;
			Line2 = line2;
			Line3 = string.Empty;
			Line4 = string.Empty;
			Line5 = string.Empty;
			PostalCode = postalCode;
			isDirty = true; 
		}

		public Address()
		{
			Line1 = string.Empty;
			Line2 = string.Empty;
			Line3 = string.Empty;
			Line4 = string.Empty;
			Line5 = string.Empty;
			PostalCode = string.Empty;
			isDirty = true; 
		}

		/// <summary>
		/// Fields are assigned directly, so any line not matched stays null. The first piece always
		/// goes to line1, and the last piece is the postal code whenever there are at least two
		/// pieces. Example: "A", "B" and "0001" joined by newlines split into 3 pieces, giving
		/// line1 "A", line2 "B" (3 &gt; 2), no line3 (3 &gt; 3 fails) and postal code "0001". A
		/// single piece fills only line1.
		/// </summary>
		public Address(string address)
		{
			if (!string.IsNullOrEmpty(address))
			{
				string[] split = address.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				if (split.Length >= 1)
					line1 = split[0];
				if (split.Length > 2)
					line2 = split[1];
				if (split.Length > 3)
					line3 = split[2];
				if (split.Length > 4)
					line4 = split[3];
				if (split.Length > 5)
					line5 = split[4];
				if (split.Length > 6)
					line6 = split[5];
				if (split.Length > 1)
					postalCode = split[split.Length - 1]; //Last line is used for postalcode.
			}
			isDirty = true;
		}

		public Address(string line1, string line2, string line3, string line4, string line5, string postalCode)
		{
			Line1 = line1;
			Line2 = line2;
			Line3 = line3;
			Line4 = line4;
			Line5 = line5;
			PostalCode = postalCode;
			isDirty = true; 
		}

		public override string ToString()
		{
			return ToString(true);
		}

		/// <summary>
		/// Compact mode skips null or empty lines. Otherwise all five lines and the postal code are
		/// written, each followed by a newline, even when blank. Line6 is never written.
		/// </summary>
		public string ToString(bool compact)
		{
			StringBuilder sb = new StringBuilder();

			if (!string.IsNullOrEmpty(Line1) || !compact) sb.AppendLine(Line1);
			if (!string.IsNullOrEmpty(Line2) || !compact) sb.AppendLine(Line2);
			if (!string.IsNullOrEmpty(Line3) || !compact) sb.AppendLine(Line3);
			if (!string.IsNullOrEmpty(Line4) || !compact) sb.AppendLine(Line4);
			if (!string.IsNullOrEmpty(Line5) || !compact) sb.AppendLine(Line5);
			if (!string.IsNullOrEmpty(PostalCode) || !compact) sb.AppendLine(PostalCode);

			return sb.ToString();
		}

		/// <summary>
		/// Slots are refilled in order from the non-empty compact lines, so text can shift into a
		/// different slot. Example: Line1 "A", Line2 "", Line3 "C" and PostalCode "0001" give the
		/// pieces "A", "C" and "0001", which land in Line1, Line2 and Line3, leaving PostalCode
		/// empty.
		/// </summary>
		public Address Condense()
		{
			Address address = new Address();
			string[] value = this.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

			if (value.Length >= 1)
				address.Line1 = value[0];

			if (value.Length > 1)
				address.Line2 = value[1];

			if (value.Length > 2)
				address.Line3 = value[2];

			if (value.Length > 3)
				address.Line4 = value[3];

			if (value.Length > 4)
				address.Line5 = value[4];

			if (value.Length > 5)
				address.PostalCode = value[5];

			address.Line6 = this.Line6;

			// The setters above marked the copy dirty, so the flag is cleared only after they have
			// all run.
			address.IsDirty = false;

			return address;
		}
	}
}
