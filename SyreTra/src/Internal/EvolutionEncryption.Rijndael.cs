/*
 * Turns strings into Base64 ciphertext and back with 128-bit Rijndael in ECB mode, and keeps a
 * static registry of active modules. On encrypt, ApplyEncryption takes the string's UTF-16 bytes
 * and has FormatInputData pad them to whole 16-byte blocks, either with a length byte or with a
 * trailing zero block. It then encrypts and Base64-encodes the result. On decrypt it
 * Base64-decodes, decrypts, and lets Clean strip trailing zero byte pairs before decoding UTF-16.
 * ModuleRegistration holds the active module list in one static field set by SetActiveModules and
 * read by the ModuleActive family, and converts module sets to and from a 64-bit mask that skips
 * bit 32.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace SyreTra.Internal
{
    /// <summary>
    /// Provides static methods for Rijndael encryption
    /// </summary>
    internal sealed class RijndaelEncryption
    {
        /// <summary>
        /// Selects both the cipher transform and the text path in ApplyEncryption: Encrypt reads
        /// UTF-16 and writes Base64, Decrypt reads Base64 and writes UTF-16.
        /// </summary>
        internal enum EncryptionDirection
        {
            Encrypt,
            Decrypt
        }

        /// <summary>
        /// Sixteen zero bytes appended by FormatInputData when the input fills its last block
        /// exactly; Clean later drops them because they are all zero pairs. This array is only
        /// read, never written.
        /// </summary>
        private static byte[] EmptyBlock = new byte[16];

        /// <summary>
        /// Formats the given input based on the requested direction. Encryption requires
        /// the input to padded the the nearest block size (which is 16 bytes)
        /// </summary>
        /// <param name="input"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        private static byte[] FormatInputData(byte[] input, EncryptionDirection direction)
        {
           // Example: a 20-byte input yields a full first block and a second block holding 4 data
           // bytes with byte 15 set to 4, 32 bytes in all; a 32-byte input yields its two blocks
           // plus the zero block, 48 bytes; an empty input yields an empty array.
           using (Stream readStream = new MemoryStream(input))
           using (Stream writeStream = new MemoryStream())
            {
                if (direction == EncryptionDirection.Encrypt)
                {
                    byte[] block = new byte[16];
                    int numRead = 0;
                    int prevNumRead = 0;
                    while (readStream.CanRead && (numRead = readStream.Read(block, 0, block.Length)) > 0)
                    {
                        // A partial read of 1 to 15 bytes leaves byte 15 unused, so the count is
                        // stored there; full blocks are written unchanged.
                        if (numRead % 16 != 0)
                        {
                            block[15] = (byte) numRead;
                        }
                        writeStream.Write(block, 0, block.Length);
                        prevNumRead = numRead;
                        // A fresh buffer keeps a short final block from carrying bytes left over
                        // from the previous read.
                        block = new byte[16];
                    }
                    
                    // Make sure the empty block gets added to the end of the byte array so it
                    // can be removed after decryption. Otherwise the decryption algorithm
                    // won't know when the data needs to be cleaned up in the decrypt phase
                    if (prevNumRead == 16 && numRead == 0)
                    {
                        // After the loop numRead is always 0, so the zero block is added exactly
                        // when the last read filled a whole block.
                        writeStream.Write(EmptyBlock, 0, EmptyBlock.Length);
                    }

                    writeStream.Position = 0;

                    using (BinaryReader reader = new BinaryReader(writeStream))
                    {
                        return reader.ReadBytes((int)writeStream.Length);
                    }
                }
                else
                {
                    // Decryption input already arrives as whole cipher blocks, so it passes
                    // through unchanged; the padding is removed afterwards by Clean.
                    return input;
                }
            }
        }

        /// <summary>
        /// Clears the unwanted data from the byte array. This is used after the decryption
        /// phase to clear the posted data
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static byte[] Clean(byte[] input)
        {
            using (Stream readStream = new MemoryStream(input))
            using (Stream writeStream = new MemoryStream())
            {
                // Zeroes the length byte that FormatInputData stored at the end of a short final
                // block, so that pair counts as padding; this writes into the caller's array.
                // After an appended zero block the byte is already 0.
                if (input.Length > 0)
                    input[input.Length - 1] = 0;
                byte[] block = new byte[16];
                int numRead = 0;

                // Decryptor output is a whole number of 16-byte blocks, so each read fills the
                // buffer. Example: "ab" is encrypted from 61 00 62 00, then zeros, then 04 at byte
                // 15; after decryption and zeroing byte 15, pairs 7 down to 2 are zero, numRead
                // drops from 16 to 4, and 4 bytes are written, decoding back to "ab".
                while (readStream.CanRead && (numRead = readStream.Read(block, 0, block.Length)) > 0)
                {
                    // Each character takes up two positions in the byte array. Trailing
                    // pairs that are both zero are padding and are dropped from the block
                    for (int i = 7; i >= 0; i--)
                    {
                        // A U+0000 character at the end of any block is dropped along with the
                        // padding, since both of its UTF-16 bytes are zero.
                        if (block[i * 2] == 0 && block[i * 2 + 1] == 0)
                        {
                            numRead -= 2;
                            continue;
                        }
                        break;
                    }
                    // A block made only of zero pairs, such as the appended empty block, reduces
                    // to 0 and is not written.
                    if (numRead > 0)
                    {
                        writeStream.Write(block, 0, numRead);
                    } 
                }

                writeStream.Position = 0;

                using (BinaryReader reader = new BinaryReader(writeStream))
                {
                    return reader.ReadBytes((int)writeStream.Length);
                }
            }
        }

        /// <summary>
        /// Applies the given encryption direction and returns the required data based on the input
        /// </summary>
        /// <param name="input"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        /// <remarks>
        /// A Rijndael block size of 16 bytes and a key size of 128 bits are used. Input that is
        /// not a multiple of the block size is padded with zeros before encryption. MD5
        /// produces a 16byte hash which is used as the security key.
        /// </remarks>
        private static string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
        /// <summary>
        /// The key is recomputed on every call; MD5 yields exactly 16 bytes, which matches the
        /// 128-bit key size set below.
        /// </summary>
        public static string ApplyEncryption(string input, EncryptionDirection direction)
        {
            // compute md5 hash
            byte[] computedHash = null;
#pragma warning disable 0618
            using (MD5CryptoServiceProvider hashGenerator = new MD5CryptoServiceProvider())
            {
                computedHash = hashGenerator.ComputeHash(Encoding.Unicode.GetBytes(EncryptionKey));
            }
#pragma warning restore 0618

            // Decrypt runs Convert.FromBase64String first, which throws FormatException on text
            // that is not valid Base64.
            byte[] inputData = FormatInputData(direction == EncryptionDirection.Encrypt ? Encoding.Unicode.GetBytes(input) : Convert.FromBase64String(input), direction);

            using (System.Security.Cryptography.Rijndael cipher = System.Security.Cryptography.Rijndael.Create())
            {
                // The formatted input is already block-aligned, so zero padding adds nothing on
                // encrypt; on decrypt it strips nothing, which is why Clean runs afterwards.
                cipher.Padding = PaddingMode.Zeros;
                cipher.Mode = CipherMode.ECB;
                cipher.BlockSize = cipher.KeySize = 128;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The key is assigned after the sizes are set and must stay 16 bytes to match
                    // KeySize 128.
                    cipher.Key = computedHash;
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, (direction == EncryptionDirection.Encrypt ? cipher.CreateEncryptor() : cipher.CreateDecryptor()), CryptoStreamMode.Write))
                    {
                        // Write the data and make it do the encryption 
                        cryptoStream.Write(inputData, 0, inputData.Length);
                        // FlushFinalBlock pushes the last block through before the bytes are read;
                        // ToArray still returns the data after Close has closed the underlying
                        // MemoryStream.
                        cryptoStream.FlushFinalBlock();
                        cryptoStream.Close();
                        string rIn = (direction == EncryptionDirection.Encrypt ? Convert.ToBase64String(memoryStream.ToArray()) : Encoding.Unicode.GetString(Clean(memoryStream.ToArray())));
                        return rIn;
                    }
                }
            }
        }

    }

}

// ModuleRegistration: callers name it SyreTra.Common.Registration.ModuleRegistration.
namespace SyreTra.Common.Registration
{
    /// <summary>
    /// Hidden from COM even though the class is public; the nested Module enum carries the same
    /// attribute.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public static class ModuleRegistration
    {
        // Currently active modules. This is currently used to check whether certain functionality can be activated
        // such as manufacturing etc.
        internal static Module[] activeModules;
        /// <summary>
        /// Display names indexed by Module value, so each position must line up with the enum: 56
        /// entries for values 0 to 55. Several texts differ from the enum identifiers; for example,
        /// value 12 is shown as "Order Entry" but its identifier is OrderEntry.
        /// </summary>
        internal static string[] EvolutionModuleNames = new string[] {
            "Unknown",
            "All Modules",
            "System",
            "User Defined",
            "General Ledger",
            "Accounts Receivable",
            "Accounts Payable",
            "Linked Accounts",
            "Annuity Billing",
            "Credit Control",
            "Contact Management Basic",
            "Inventory",
            "Order Entry",
            "Bill of Materials",
            "Job Costing",
            "Point of Sale",
            "Warehousing",
            "Serial Numbers",
            "Discount Matrix",
            "Fixed Assets",
            "SDK Connector",
            "Report Writer",
            "Tax Management",
            "Contact Management Premium",
            "Information Alerts",
            "GL Master/Sub Accounts",
            "GL Segmented Accounts",
            "Alert Management",
            "DBit Fixed Assets",
            "Bank Manager 2",
            "Segmented Inventory",
            "Foreign Currency",
            "BIC Standard",
            "BIC Advanced",
            "Lot Tracking",
            "Manufacturing",
            "BIC Municipal Billing",
            "Procurement",
            "Unused 1 (Old Bank Manager)",
            "BIC OLAP",
            "BIC Web Reporting",
            "Professional",
            "Cash Manager",
            "Municipal Billing",
            "Retail",
            "BIC Genie",
            "Branch Accounting",
            "Audit Tool",
            "Voucher Management",
            "Global Tax",
            "Delivery Management",
            "Business Gateway",
            "Advanced Procurement",
            "Mobility",
            "Service Management",
            "Inventory Optimisation"};

        /// <summary>
        /// Walks every Module value in ascending order and keeps those whose bit is set, using the
        /// same shift as ModulesToInt. Unknown (0) maps to bit 0, which IsBitSet rejects, so it is
        /// never returned. Example: mask 4294967304 (1&lt;&lt;3 | 1&lt;&lt;32) gives GeneralLedger
        /// and BICSimple.
        /// </summary>
        internal static Module[] IntToModules(long ModulesInt)
        {
            List<Module> moduleArr = new List<Module>();

            foreach (int modulenum in Enum.GetValues(typeof(Module)))
            {
                // Values below 32 use bit n and higher values use bit n+1, so bit 32 (mask 1<<31)
                // is never used; the highest value that still fits is 62.
                if (IsBitSet(ModulesInt, modulenum < 32 ? modulenum : modulenum + 1))
                {
                    moduleArr.Add((Module)(modulenum));
                }
            }
            return moduleArr.ToArray();
        }

        /// <summary>
        /// Returns the very array last passed to SetActiveModules, not a copy; it is null until
        /// that call.
        /// </summary>
        internal static Module[] ActiveModules
        {
            get
            {
                return activeModules;
            }
        }

        /// <summary>
        /// Throws NullReferenceException if read before SetActiveModules has run; otherwise it maps
        /// each module through ModuleName in list order.
        /// </summary>
        public static string[] ActiveModuleNames
        {
            get
            {
                Module[] modules = ActiveModules;
                string[] result = new string[modules.Length];

                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = ModuleName(modules[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Stores the caller's array reference, so later changes to that array are seen by
        /// ModuleActive.
        /// </summary>
        internal static void SetActiveModules(Module[] Modules)
        {
            activeModules = Modules;
        }

        /// <summary>
        /// Module.All always counts as active, even before SetActiveModules. Any other value needs
        /// the list to be set first, because Array.IndexOf throws ArgumentNullException on a null
        /// array.
        /// </summary>
        internal static bool ModuleActive(Module AModule)
        {
            return AModule == Module.All || Array.IndexOf(ActiveModules, AModule) >= 0;
        }

        /// <summary>
        /// True when either bill of materials or manufacturing is active.
        /// </summary>
        internal static bool ManufacturingActive()
        {
            return (ModuleActive(Module.BillOfMaterials) || ModuleActive(Module.Manufacturing));
        }

        /// <summary>
        /// Stops at the first active module; an empty array yields false.
        /// </summary>
        internal static bool AnyModuleActive(Module[] Modules)
        {
            bool result = false;

            foreach (Module module in Modules)
            {
                if (ModuleActive(module))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stops at the first inactive module; an empty array yields true.
        /// </summary>
        internal static bool AllModulesActive(Module[] Modules)
        {
            bool result = true;

            foreach (Module module in Modules)
            {
                if (!ModuleActive(module))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for a value outside 0 to 55.
        /// </summary>
        internal static string ModuleName(Module AModule)
        {
            return EvolutionModuleNames[(int)AModule];
        }

        /// <summary>
        /// Matches enum identifiers, case-sensitively, not display names. So
        /// NameModule(ModuleName(Module.OrderEntry)) returns UserDefined, the fallback for any
        /// unmatched name.
        /// </summary>
        internal static Module NameModule(string AModuleName)
        {
            Module result = Module.UserDefined;
            foreach (string name in Enum.GetNames(typeof(Module)))
            {
                if (String.Compare(name, AModuleName) == 0)
                {
                    result = (Module)Enum.Parse(typeof(Module), name);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Joins display names with ";" and adds no trailing separator; an empty array gives an
        /// empty string.
        /// </summary>
        internal static string ModulesToString(Module[] Modules)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Module module in Modules)
            {
                if (sb.Length > 0)
                    sb.Append(";");
                sb.Append(ModuleName(module));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Example: GeneralLedger (4) sets bit 4, mask 1&lt;&lt;3 = 8, and BICSimple (32) sets bit
        /// 33, mask 1&lt;&lt;32, so the result is 4294967304. Duplicate modules set the same bit
        /// once.
        /// </summary>
        internal static long ModulesToInt(Module[] Modules)
        {
            long result = 0;
            foreach (Module module in Modules)
            {
                SetBit(ref result, (int)module < 32 ? (int)module : (int)module + 1, true);
            }
            return result;
        }

        /// <summary>
        /// -1 has all 64 bits set in two's complement.
        /// </summary>
        internal static void SetAllBits(ref long ANumber, bool BitsOn)
        {
            if (!BitsOn)
                ANumber = 0;
            else
                ANumber = -1;
        }

        /// <summary>
        /// Bit numbers are 1-based, so bit k is the mask 1&lt;&lt;(k-1), and numbers above 63 are
        /// ignored. Clearing uses XOR only after IsBitSet confirms the bit, so clearing an unset
        /// bit leaves the number unchanged.
        /// </summary>
        internal static void SetBit(ref long ANumber, int BitNum, bool BitOn)
        {
            if (BitNum < 0 || BitNum > 63)
                return;

            if (BitOn)
                ANumber = ANumber | ((long)1 << (BitNum - 1));
            else
                if (IsBitSet(ANumber, BitNum))
                    ANumber = ANumber ^ ((long)1 << (BitNum - 1));
            return;
        }

        /// <summary>
        /// Bit numbers outside 1 to 63 report false, so the sign bit (mask 1&lt;&lt;63) is never
        /// tested.
        /// </summary>
        internal static bool IsBitSet(long ANumber, int BitNum)
        {
            if (BitNum < 1 || BitNum > 63)
                return false;

            return !((ANumber & ((long)1 << (BitNum - 1))) == 0);
        }

        /// <summary>
        /// Gives base-2 text without leading zeros; negative numbers give all 64 two's-complement
        /// digits.
        /// </summary>
        internal static string NumberToBitString(long ANumber)
        {
            return Convert.ToString(ANumber, 2);
        }

        /// <summary>
        /// Values act as indexes into the names array and as the basis of the bit positions, so
        /// renumbering changes both stored masks and display names.
        /// </summary>
        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]    
        public enum Module
        {
            Unknown = 0,
            All = 1,
            System = 2,
            UserDefined = 3,
            GeneralLedger = 4,
            AccountsReceivable = 5,
            AccountsPayable = 6,
            LinkedAccounts = 7,
            RecurringRevenue = 8,
            CreditControl = 9,
            ContactManagement = 10,
            Inventory = 11,
            OrderEntry = 12,
            BillOfMaterials = 13,
            JobCosting = 14,
            PointOfSale = 15,
            Warehouse = 16,
            SerialNumbers = 17,
            DiscountMatrix = 18,
            FixedAssets = 19,
            SDKConnector = 20,
            ReportWriter = 21,
            TaxMan = 22,
            Resolve = 23,
            ManagementCentre = 24,
            GLMasterSubAccounts = 25,
            GLSegmentedAccounts = 26,
            QuoteAir = 27,
            DBitFixedAssets = 28,
            BankManager2 = 29,
            SegmentedIC = 30,
            ForeignCurrency = 31,
            BICSimple = 32,
            BICAdvanced = 33,
            LotTracking = 34,
            Manufacturing = 35,
            BICMunicipalBilling = 36,
            Procurement = 37,
            Unused1 = 38,
            BICOLAP = 39,
            BICWebReporting = 40,
            EvolutionStandard = 41,
            CashManager = 42,
            MunicipalBilling = 43,
            Retail = 44,
            BICGenie = 45,
            BranchAccounting = 46,
            AuditTool = 47,
            WelbetecVoucherManagement = 48,
            WelbetecGlobalTax = 49,
            WelbetecDeliveryManagement = 50,
            BusinessGateway = 51,
            WelbetecAdvancedProcurement = 52,
            WelbetecMobility = 53,
            WelbetecServiceManagement = 54,
            WelbetecInventoryOptimisation = 55
        }
    }
}
