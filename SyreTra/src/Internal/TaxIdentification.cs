/*
 * Checks South African identity, tax and registration numbers against their format rules and
 * reports the outcome as a bool, with a message through a ref parameter for some checks.
 * ValidateString is the shared character check; the ID and tax checks call it first to require
 * digits only, then apply their length or check-digit rules. A registration number is checked in
 * one of two ways: if NPO appears after its first character it gets the nonprofit format check,
 * otherwise it needs a year prefix and an allowed two-digit suffix.
 */
using System;
using System.Text.RegularExpressions;

namespace SyreTra.Internal
{
	/// <summary>
	/// Summary description for TaxIdentification.
	/// </summary>
	internal sealed class TaxIdentification
	{
		#region "Types"

		internal enum TValidateOptions { vo_Strings, vo_Numbers, vo_Both };

		#endregion

		#region "Public Methods"

		/// <summary>
		/// Returns whether the whole string consists of the chosen characters, and on failure sets
		/// ErrMessage to name the first offending character; an empty string fails every option but
		/// leaves ErrMessage empty, and an option outside the enum returns true.
		/// </summary>
		internal static bool ValidateString(string CheckStr, TValidateOptions ValidItems, ref string ErrMessage)
		{
			bool RetValue=true;
			
			//Check for valid items.
			ErrMessage = "";
			switch(ValidItems)
			{
				case TValidateOptions.vo_Strings:
					RetValue=Regex.IsMatch(CheckStr, "^[a-zA-Z]+$");
					if(!RetValue)
					{
						//Check for character that [failed].
						foreach(char ch in CheckStr)
						{
							if(!Regex.IsMatch(ch.ToString(), "^[a-zA-Z]+$"))
							{
								ErrMessage = string.Format("Invalid character [{0}] found in string. Please remove.",ch);
								break;
							}
						}
					}
					break;
				case TValidateOptions.vo_Numbers:
					RetValue=Regex.IsMatch(CheckStr, "^[0-9]+$");
					if(!RetValue)
					{
						//Check for character that [failed].
						foreach(char ch in CheckStr)
						{
							if(!Regex.IsMatch(ch.ToString(), "^[0-9]+$"))
							{
								ErrMessage = string.Format("Invalid character [{0}] found in string. Please remove.",ch);
								break;
							}
						}
					}
					break;
				case TValidateOptions.vo_Both:
					RetValue=Regex.IsMatch(CheckStr, "^[a-zA-Z0-9]+$");
					if(!RetValue)
					{
						//Check for character that [failed].
						foreach(char ch in CheckStr)
						{
							if(!Regex.IsMatch(ch.ToString(), "^[a-zA-Z0-9]+$"))
							{
								ErrMessage = string.Format("Invalid character [{0}] found in string. Please remove.",ch);
								break;
							}
						}
					}
					break;
				default:
					break;
			}
			
			return(RetValue);
		}


		internal static bool Modules10SARSValidID(string ANumber, ref string ErrMessage)
		{
			bool RetValue=true;

			//make sure theis is only containing number characters
			string ResultOK=string.Empty;
			// The return value is ignored and success is read from the message being empty, so an
			// empty ANumber passes this step and then fails the length check.
			TaxIdentification.ValidateString(ANumber, TaxIdentification.TValidateOptions.vo_Numbers, ref ResultOK);
			ErrMessage = ResultOK;
			RetValue = ResultOK == string.Empty;

			int LinVal=13;   //=SA ID Number Length.
			string EvenNumber=string.Empty;
			int EvenAdded=0;
			int OddAdded=0;
			if(RetValue)
			{
				// Only a 13-character number can pass; any other length returns false, with
				// ErrMessage left empty when all the characters were digits.
				if(ANumber.Length !=LinVal)
					RetValue=false;
			}

			if(RetValue)
			{

				EvenNumber=string.Empty;
				EvenAdded=0;
				//1. Get the Even number ASCII Values in the ID Number.
				for(int i=0; i<ANumber.Length; i++)
				{
					if((i % 2)!=0)   //Always Get the odd because we remove the 1st character, i.e the first is even but the odd number with reference to 0
						EvenNumber+=ANumber[i];
					else
					{
						if(i!=13)
							EvenAdded+=Convert.ToInt32(ANumber[i]);
					}

				} //2. Add the Even Number's

				//Add up the EvenNumberAdded and then double it then add as another number
				if(EvenNumber.Length>0)
					OddAdded=Convert.ToInt32(EvenNumber) * 2;
				else
					OddAdded=0;

				EvenNumber=Convert.ToString(OddAdded);
				OddAdded=0;

				for(int i=0; i<EvenNumber.Length; i++)
				{
					OddAdded+=Convert.ToInt32(EvenNumber[i]);
				}
						
			}

			return RetValue;
		} //End Modules10SARSValidID.
		
		internal static bool Modules10SARSValidTax(string ANumber, ref string ErrMessage)
		{
			bool RetValue=true;

			//make sure theis is only containing number characters
			string ResultOK=string.Empty;
			// Unlike the ID check, this uses ValidateString's result directly, so an empty or
			// non-digit number fails here.
			RetValue = TaxIdentification.ValidateString(ANumber, TaxIdentification.TValidateOptions.vo_Numbers, ref ResultOK);
			ErrMessage = ResultOK;


			//Modulus 10 Algorthmt
			// 1. Moltiply all uneven numbers by 2 (Odd value when making count starting at 1)
			// 2. Multiply all Even numbers by 2 (Even value when making count starting at 1)
			// 3. Get the result of the org TAX Number and subtract 10 to get a check character.
			// 4. Checek that the generated Check Number matches that supplied.

			int OddAdded=0;
			int EvenAdded=0;
			int nMod1=10;

			if(RetValue)
			{
				
				EvenAdded=0;
				//1. Get the Even number ASCII Values in the ID Number.
				for(int i=0; i<ANumber.Length; i++)
				{
					// Digits at indices 0, 2, 4, 6 and 8 are doubled, and a two-digit product is
					// replaced by the sum of its digits; indices 1, 3, 5 and 7 are added
					// unchanged, and characters from index 9 on are left out of the sum.
					if((i % 2)==0 && i<9)
					{
						//2. Multiply all Even numbers by 2 (Even value when making count starting at 1)
						string X = new string(ANumber[i],1);
						OddAdded=Convert.ToInt32(X) * 2;
						if (OddAdded>9)
						{
							OddAdded=Convert.ToInt32(Convert.ToString(OddAdded)[0].ToString()) + Convert.ToInt32(Convert.ToString(OddAdded)[1].ToString());
						}
					
						EvenAdded+=OddAdded;

					}
					else if((i % 2)!=0 && i<9)
					{
						string ODD = new string(ANumber[i],1);
						EvenAdded+=Convert.ToInt32(ODD);												
						
					}

				}

				//3. Get the result of the org TAX Number and subtract 10 to get a check character.
				int ChkTaxNum = Convert.ToInt32(Convert.ToString(EvenAdded)[Convert.ToString(EvenAdded).Length-1].ToString());
				//3. Get the result of the org TAX Number and subtract 10 to get a check character.
				nMod1 = 10 - ChkTaxNum;
				// The check digit is ten minus the last digit of the sum, with 10 mapped to 0; for
				// 123456789 the doubled positions give 2, 6, 1, 5 and 9 and the others 2, 4, 6 and
				// 8, a sum of 43, so the check digit is 7 and 1234567897 passes.
				if (nMod1 == 10)
				{
					nMod1=0;
				}

				//4. Checek that the generated Check Number matches that supplied.
				RetValue =  nMod1 == Convert.ToInt32(ANumber[ANumber.Length-1].ToString()); 
					
			}

			return RetValue;
		} //End Modules10SARSValidTax.
		
		/// <summary>
		/// To check if the NPO value is valid.
		/// The value is valid when, after removing "NPO" and collapsing runs of
		/// whitespace into a single space, exactly 6 numeric digits remain.
		/// </summary>
		/// <param name="RegNumber">The registration number to check.</param>
		internal static bool SARSValidRegistration_NGORegNumValidated(string RegNumber)
		{
			bool RetValue=true;

			//Remove any NPO Values
			string xRegNumber = RegNumber.Replace("NPO", string.Empty);

			//Remove any additonal spaces
			Regex RegEx1 = new Regex(@"\s+");
			// Any space left after NPO is removed makes the number fail: 123456NPO becomes 123456
			// and passes, while 123456 NPO becomes "123456 " and fails the length check.
			xRegNumber = RegEx1.Replace(xRegNumber, " ");

			RetValue = xRegNumber.Length == 6;
			if(RetValue)
			{
				foreach(char ch in xRegNumber)
				{
					if(!Regex.IsMatch(ch.ToString(), "^[0-9]+$"))
					{
						RetValue = false;
						break;
					}
				}
			}

			return RetValue;
		} //End fSARSValidRegistration_NGORegNumValidated.


		internal static bool SARSValidRegistration(string ANumber, ref string ErrMessage)
		{
			// The allowed two-digit endings for a registration number without NPO; the last two
			// characters must match one of these entries.
			string[] ANum = new string[13] {"06","07","08","09","10","11","20","21","22","23","24","25","26"};

			bool RetValue=true;
			ErrMessage=string.Empty;
			bool NGOValid=false;
			string Number1=string.Empty;
			string Number2=string.Empty;
			bool Found=false;
			int TestVal=0;
			bool NumberOK=false;

			// A trimmed length under six fails at once, which also ensures the four-character and
			// last-two-character reads below stay in range.
			if((ANumber.Trim().Length < 6)?true:false)
			{
				RetValue=false;
			}
		
			//Check for NPO Regsitration.
			if(RetValue)
			{
				// IndexOf greater than zero means NPO must follow at least one character; a number
				// that begins with NPO takes the year-prefix path below and fails on its first
				// letter.
				if(ANumber.IndexOf("NPO")>0)
				{
					NGOValid=true;
					RetValue = TaxIdentification.SARSValidRegistration_NGORegNumValidated(ANumber);
				}
			}

			if(RetValue && !NGOValid)
			{
				Number1=string.Empty;
				Number2=string.Empty;
				Found=false;

				//Get the numerics.
				for(int i=0; i<4; i++)
				{
					string Ch = ANumber[i].ToString();
					if(Regex.IsMatch(Ch, "^[0-9]+$"))
					{
						Number1+=ANumber[i];
					}
					else
					{
						Found=true;
						break;
					}
				}

				
				if(Found)
					RetValue=false;
				else
				{
					//Check if the first 4 Jaars 1900 - 2Huidige
					TestVal = Convert.ToInt32(Number1);
					// The first four digits must form a year from 1900 to the current year, so a
					// number starting 2001 passes and one starting 1899 fails.
					if(TestVal < 1900 || TestVal > DateTime.Now.Year)
						RetValue=false;

					if(RetValue)
					{
						NumberOK=false;
						// Taken from the untrimmed value, so a trailing space becomes part of the
						// code; for 2001/123456/07 the code is 07, which is in the list, so the
						// number is valid.
						string CodeNum = ANumber.Substring(ANumber.Length-2,2);
						for(int i=0; i<ANum.Length; i++)
						{
							if(CodeNum.Contains(ANum[i]))
							{
								NumberOK=true;
								break;
							}
						}
						RetValue=NumberOK;
					}
				}
			}

			return RetValue;	
		}//End fSARSValidRegistration.

		#endregion

	}
}
