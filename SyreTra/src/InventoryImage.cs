/*
 * Wraps one DBInvImages row that holds a picture for a stock item, along with its description and
 * type name. Pictures are stored as bytes: setting ActualImage encodes the Image in the format
 * chosen from ImageType, and reading it decodes a new Image from the stored bytes each time.
 * OnSave rejects an empty description, and a second image with the same description on the same
 * item, then inserts or updates. The owning item is tracked both as an object and as StockID, and
 * SetOwner keeps the two together.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using SyreTra.Internal;
using SyreTra.Internal.Database;
using System.IO;
using SyreTra.Common.Utilities;

namespace SyreTra
{
	/// <summary>
	/// Public class to support Inventory related methods.
	/// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryImage : BranchedRecordBase
	{
        public bool IsLoading { get; set; }
        
        private DBInvImages record = new DBInvImages();
        /// <summary>
        /// The owning item, whose code appears in OnSave's duplicate message.
        /// </summary>
        private InventoryItem owner;

		/// <summary>
		/// Constructor.
		/// </summary>
        public InventoryImage()
		{	
			// New images start with the display proportion and stretch flags set.
			Initialise();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">Inventory image record ID.</param>
		public InventoryImage(Int32 id) : this(id, null) { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">Inventory image record ID.</param>
		/// <param name="item">The inventory item for which the image belongs.</param>
		public InventoryImage(Int32 id, InventoryItem item)
		{
            // The record instance comes from RecordCacheManager, and the owner is set before the
            // row is read.
            record = (DBInvImages)RecordCacheManager.Fetch(typeof(DBInvImages), id);
			SetOwner(item);
            _Get(id);
		}

        public static Int32 Find(String criteria)
        {
            return DBInvImages.GetID(criteria);
        }

		public static Int32 FindByDescription(String description)
		{
			// Quotes in the description are doubled before it goes into the criteria.
			return Find(String.Format("cInvImageDesc = '{0}'", escapeQuotes(description)));
		}

		/// <summary>
		/// Saves the inventory image instance to the database.
		/// </summary>
		/// <exception cref="EvolutionException">Thrown when the trying to save an duplicated inventory image.</exception>
		/// <exception cref="EvolutionException">Thrown when the inventory image description is empty or not supplied.</exception>
		protected internal override void OnSave()
		{
			String criteria = String.Format("cInvImageDesc = '{0}' and iStockLink = {1}", escapeQuotes(Description), StockID);
			RecordBase.RejectEmpty(Description, "Description code cannot be empty.");
			// Duplicates are checked per item: the same description on a different StockID passes.
			RecordBase.RejectDuplicate(InventoryImage.Find(criteria), new EvolutionException("An inventory image with description : '{0}' already exists for item : '{1}'", Description, owner != null ? (Object)owner.Code : StockID));

			// ID 0 means there is no row yet, so the record is inserted; any other ID updates the
			// existing row.
			if (ID == 0)
			{
				record.Insert();
			}
			else
			{
				record.Update();
			}
		}

		/// <summary>
		/// Doubles single quotes so the value can be used inside a quoted criteria literal.
		/// </summary>
		/// <param name="value">The value to escape.</param>
		/// <returns>The escaped value.</returns>
		private static String escapeQuotes(String value)
		{
			// For example, O'Brien becomes O''Brien, and null stays null.
			return value != null ? value.Replace("'", "''") : value;
		}

		/// <summary>
		/// Sets a new owner for the inventory image.
		/// </summary>
		/// <param name="item">The owner of the image.</param>
		internal void SetOwner(InventoryItem item)
		{
			owner = item;
			// A null item clears StockID to 0.
			StockID = item != null ? item.ID : 0;
		}

		/// <summary>
		/// Returns the current owner of the image.
		/// </summary>
		/// <returns>The inventory item that owns this image (if any).</returns>
		internal InventoryItem ReturnOwner()
		{
			return owner;
		}
		
		/// <summary>
		/// Deletes the record from storage.
		/// </summary>
		internal void DeleteFinal()
		{
			record.Delete();
		}

		/// <summary>
		/// Creates a deep clone of the inventory image object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public InventoryImage Clone()
		{
			// The clone shares the owner reference. Its record copy has idInvImage and iStockLink
			// zeroed, so saving it takes the insert branch.
			InventoryImage clone = (InventoryImage)this.MemberwiseClone();

			// Deep clone the contained objects.
			clone.record = (DBInvImages)this.record.Clone();

			// Null the ID's on the clone.
			clone.record.idInvImage = 0;
			clone.record.iStockLink = 0;

			return clone;
		}

		#region Properties
		public override Int32 ID
		{
			get
			{
				return record.idInvImage;
			}
		}

		public override Int64 LongID
		{
			get
			{
				return record.idInvImage;
			}
		}

		internal override Int32 getBranchID()
		{
			return record.BranchID;
		}

		internal override void setBranchID(Int32 value)
		{
			record.BranchID = value;
		}

		/// <summary>
		/// The item ID to which the image is linked.
		/// </summary>
        public Int32 StockID
        {
            get
            {
                return record.iStockLink;
            }
            set
            {
                record.iStockLink = value;
            }
        }

		/// <summary>
		/// Specifies the type of image.
		/// </summary>
        public String ImageType
        {
            get
            {
                return record.cInvImageType;
            }
            set
            {
                record.cInvImageType = value;
            }
        }

		/// <summary>
		/// A name / description assigned to the image.
		/// </summary>
        public String Description
        {
            get
            {
                return record.cInvImageDesc;
            }
            set
            {
                record.cInvImageDesc = value;
            }
        }

		/// <summary>
		/// The actual binary image to store as a byte array.
		/// </summary>
        public Image ActualImage
        {
            get
            {
                // Decodes on every read, so each access returns a new Image object.
                return record.nInvImage != null ? byteArrayToImage(record.nInvImage) : null;
            }
            set
            {
                // Encoding uses the format derived from ImageType, so ImageType must be set before
                // the picture is assigned.
                record.nInvImage = imageToByteArray(value);
            }
        }

		/// <summary>
		/// Gets the format of the image when saving the image.
		/// </summary>
		private ImageFormat ImageFormat
        {
            get
            {
                // Maps the stored type name to a System.Drawing format. Any unlisted name,
                // including null, falls back to JPEG.
                switch (ImageType)
                {
                    case "TGIFImage":
                        return ImageFormat.Gif;
                    case "TPngImage":
                        return ImageFormat.Png;
                    case "TJPEGImage":
                        return ImageFormat.Jpeg;
                    case "TBitmap":
                        return ImageFormat.Bmp;
                    case "TdxSmartIm":
                        return ImageFormat.Tiff;
                    case "TIcon":
                        return ImageFormat.Icon;
                    default:
                        return ImageFormat.Jpeg;
                }
            }
        }
		#endregion // Properties

		protected internal void Initialise()
		{
			record.bDisplayProportion = true;
			record.bDisplayStretch = true;
		}

		// Do the actual retrieval from the database based upon the ID passed to the constructor.
		internal void _Get(Int32 id)
		{
			try
			{
				// IsLoading is reset in finally even when the read throws.
				IsLoading = true;
				record.Get(id);
			}
			finally
			{
				IsLoading = false;
			}
		}

		/// <summary>
		/// Converts an image object to an array of bytes for storing in the database.
		/// </summary>
		/// <param name="imageIn">Image object.</param>
		/// <returns>Byte array.</returns>
		private Byte[] imageToByteArray(Image imageIn)
		{
    		MemoryStream ms = new MemoryStream();
    		imageIn.Save(ms, ImageFormat);
            ms.Close();
    		// MemoryStream.ToArray still works after Close and returns the bytes written.
    		return  ms.ToArray();
		}

		/// <summary>
		/// Converts an array of bytes to an image object.
		/// </summary>
		/// <param name="byteArrayIn">Byte array.</param>
		/// <returns>Image object.</returns>
		private Image byteArrayToImage(Byte[] byteArrayIn)
		{
    		MemoryStream ms = new MemoryStream(byteArrayIn);
    		Image returnImage = Image.FromStream(ms);
            // The stream stays open for the lifetime of the returned Image.
    		return returnImage;
		}
	}
}
