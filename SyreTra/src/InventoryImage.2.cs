namespace SyreTra
{
	using System;
	using System.IO;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Runtime.InteropServices;

  using SyreTra.Internal.Database;

  [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
  public class InventoryImage : BranchedRecordBase
	{
		#region Private Fields
      private DBInvImages record = new DBInvImages();
      private InventoryItem owner;	
      #endregion Private Fields

    public bool IsLoading { get; set; }

    /// <summary>
    /// <para>
    /// Default constructor.
    /// </para>
    /// </summary>
    public InventoryImage() : base()
		{
			Initialise();
		}
		/// <summary>
		/// <para>
		/// Parameterised constructor.
		/// </para>
		/// </summary>
		/// <param name="id"></param>
    public InventoryImage(int id) : this(id, null) { }

    
    public InventoryImage(int id, InventoryItem item) : base()
    {
      // The record comes from the shared cache for this ID, then is filled from the database.
      record = (DBInvImages)Internal.RecordCacheManager.Fetch(typeof(DBInvImages), id);

      SetOwner(item);
      _Get(id);
    }
    /// <summary>
    /// <para>
    /// Find the record ID based on a criteria.
    /// </para>
    /// </summary>
    /// <param name="criteria"></param>
    /// <returns></returns>
    public static int Find(string criteria)
    {
      return DBInvImages.GetID(criteria);
    }
    public static int FindByDescription(string description)
    {
      return Find(string.Format("cInvImageDesc = '{0}'", escapeText(description)));
    }

    #region Implementation of RecordBase Abstracts
    /// <summary>
    /// <para>
    /// Overriden OnSave() method.
    /// </para>
    /// </summary>
    protected internal override void OnSave()
    {
      // The criteria use StockID as it is before saving, so the duplicate check is per item.
      string criteria = string.Format("cInvImageDesc = '{0}' and iStockLink = {1}", escapeText(Description), StockID);

      RecordBase.RejectEmpty(Description, "Description code cannot be empty.");            
      // With no owner the message names the StockID.
      RejectDuplicate(InventoryImage.Find(criteria), new EvolutionException ("An inventory image with description : '{0}' already exists for item : '{1}'", this.Description, this.owner != null ? (object)this.owner.Code : StockID));

			if (ID == 0)
        record.Insert();
      else
				record.Update();
		}
		/// <summary>
		/// <para>
		/// Overriden OnDelete() method.
		/// </para>
		/// </summary>
		protected internal override void OnDelete()
		{
      record.Delete();
		}
		#endregion
    #region Internal Methods
    /// <summary>
    /// <para>
    /// Sets the owner of the inventory image.
    /// </para>
    /// </summary>
    /// <param name="item"></param>
    internal void SetOwner(InventoryItem item)
    {
      owner = item;
      StockID = item != null ? item.ID : 0;
    }
    /// <summary>
    /// <para>
    /// Returns the owning inventory item.
    /// </para>
    /// </summary>
    internal InventoryItem ReturnOwner()
    {
      return owner;
    }
    #endregion
    #region Save, Cancel, Delete and Clone
    /// <summary>
    /// <para>
    /// Deletes a image record.
    /// </para>
    /// </summary>
    internal void DeleteFinal()
		{
      record.Delete();
		}
		/// <summary>
		/// <para>
		/// Clone functionality.
		/// </para>
		/// </summary>
		/// <returns></returns>
		public InventoryImage Clone()
		{
			InventoryImage cloned = (InventoryImage)MemberwiseClone();
      cloned.record = (DBInvImages)record.Clone();
		
      cloned.record.idInvImage = 0;
      cloned.record.iStockLink = 0;
			
			return cloned;
    }
		#endregion

		#region Public properties
 	  public override int ID
 	  { 
      get { return record.idInvImage; }
    }
		
		public override long LongID
		{
      get { return record.idInvImage; }
    }

    internal override int getBranchID()
    {
      return record.BranchID;
    }
    internal override void setBranchID(int value)
    {
      record.BranchID = value;
    }
 	  /// <summary>
	  /// <para>
	  /// public property StockID
	  /// </para>
	  /// <value>
	  /// <para>
	  /// Gets or sets the StockID of the inventory image. 
	  /// </para>
	  /// </value>
	  /// </summary>
    public int StockID
    {
      get { return record.iStockLink; }
      set { record.iStockLink = value; }
    }
 	  /// <summary>
	  /// <para>
	  /// public property Image Type.
	  /// </para>
	  /// <value>
	  /// <para>
	  /// Gets or sets the Image Type of the inventory image. 
	  /// </para>
	  /// </value>
	  /// </summary>
    public string ImageType
    {
      get { return record.cInvImageType; }
      set { record.cInvImageType = value; }
    }
 	  /// <summary>
	  /// <para>
	  /// public property Description.
	  /// </para>
	  /// <value>
	  /// <para>
	  /// Gets or sets the description of the inventory image.
	  /// </para>
	  /// </value>
	  /// </summary>
    public string Description
    {
      get { return record.cInvImageDesc; }
      set { record.cInvImageDesc = value; }
    }
 	  /// <summary>
	  /// <para>
	  /// public property ActualImage.
	  /// </para>
	  /// <value>
	  /// <para>
	  /// Gets or sets the image itself of the inventory image.
	  /// </para>
	  /// </value>
	  /// </summary>
    public System.Drawing.Image ActualImage
    {
      // Decodes the stored bytes on each read, so each read gives a new Image object.
      get { return record.nInvImage != null ? byteArrayToImage(record.nInvImage) : null; }
      set { record.nInvImage = imageToByteArray(value); }
    }

    /// <summary>
    /// Maps the stored type name to a format for encoding; unknown or empty names fall back to
    /// JPEG.
    /// </summary>
    private ImageFormat ImageFormat
    {
      get
      {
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
    #endregion
    #region Internal and Private Utils
    /// <summary>
		/// <para>
		/// Initialise the record.
		/// </para>
		/// </summary>
		protected internal void Initialise()
    {
      record.bDisplayProportion	= true;
      record.bDisplayStretch		= true;
		}
		/// <summary>
		/// <para>
		/// Gets an inventory iamge record based on an ID.
		/// </para>
		/// </summary>
		internal void _Get(int id)
    {
      try
      {
        IsLoading = true;
        record.Get(id);
      }
      finally
      {
        IsLoading = false;
      }
    }
		/// <summary>
		/// <para>
		/// Converts an image to a byte array for saving.
		/// </para>
		/// </summary>
		/// <param name="imageIn"></param>
		/// <returns></returns>
		private byte[] imageToByteArray(System.Drawing.Image imageIn)
		{
			// ToArray still works after Close on a MemoryStream, so the bytes are read after
			// closing.
			MemoryStream ms = new MemoryStream();
			imageIn.Save(ms, ImageFormat);
			ms.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// <para>
		/// Converts the saved byte array to an image format.
		/// </para>
		/// </summary>
		/// <param name="byteArrayIn"></param>
		/// <returns></returns>
		private System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
		{
			// Image.FromStream needs its stream kept open for the image's life, so it is not closed.
			MemoryStream ms		= new MemoryStream(byteArrayIn);
			System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);
			return returnImage;
		}
		/// <summary>
		/// <para>
		/// Doubles single quotes so that text can be used inside a quoted criteria value.
		/// </para>
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string escapeText(string value)
		{
			// Doubling quotes keeps a description such as O'Neil from ending the quoted criteria
			// value early.
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion
	}
}	
