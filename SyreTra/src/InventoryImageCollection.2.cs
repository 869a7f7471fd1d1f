namespace SyreTra
{
  using System;
  using System.Data;
  using System.Collections;
  using System.Runtime.InteropServices;

  using SyreTra.Internal.Database;

  /// <summary>
  /// <para>
  /// Inventory image collection class and implementation.
  /// </para>
  /// <para>
  /// Holds a collection of image records if any.
  /// </para>
  /// </summary>
  [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
  public class InventoryImageCollection : System.Collections.CollectionBase
	{
    public enum InventoryImageChangeAction { Added, Deleted };

    /// <summary>
    /// <para>
    /// Inventory image collection changed delegate.
    /// </para>
    /// </summary>
    public delegate void InventoryImageChangedEventHandler(object sender, InventoryImageCollectionChangedEventArgs e);
    public event InventoryImageChangedEventHandler CollectionChanged;

    /// <summary>
    /// <para>
    /// Inventory image collection changed class.
    /// </para>
    /// </summary>
    public class InventoryImageCollectionChangedEventArgs : EventArgs
    {
      public InventoryImage ImageRecord;
      public InventoryImageChangeAction Action;

      public InventoryImageCollectionChangedEventArgs(InventoryImage imageRecord, InventoryImageChangeAction action)
      {
        this.ImageRecord = imageRecord;
        this.Action = action;
      }
    }

    /// <summary>
    /// <para>
    /// Private fields.
    /// </para>
    /// </summary>
    ArrayList deletedItems = new ArrayList();

    private InventoryItem owner;

    #region Constructors/Destructors

    internal InventoryImageCollection() : base()
    {}
    /// <summary>
    /// <para>
    /// Parameterised constructor.
    /// </para>
    /// </summary>
    /// <param name="parentOwner"></param>
    internal InventoryImageCollection(InventoryItem parentOwner) : base()
    {
      this.owner = parentOwner;
		// Only a saved item (ID not 0) loads images; a null parentOwner throws here.
		if(owner.ID != 0)
			loadInventoryImage();
    }
    #endregion Constructors/Destructors

    #region Public Properties
    /// <summary>
    /// <para>
    /// public property InventoryImage.
    /// </para>
    /// <value>
    /// <para>
    /// Gets or sets inventory image record information based on an index.
    /// </para>
    /// </value>
    /// <param name="index"></param>
    /// <returns></returns>
    public InventoryImage this[int index]
    {
      get 
      {
        return (InventoryImage) InnerList[index];
      }
      set 
      {
        InnerList[index] = value;
      }
    }
    #endregion Public Properties

    #region Public, Private and Internal Methods
    /// <summary>
    /// <para>
    /// Load the inventory image records.
    /// </para>
    /// </summary>
    private void loadInventoryImage()
    {
      try 
      {
        InnerList.Clear();
				
        // Loads every image stored for the owner's item, ordered by image ID.
        DataTable items = DBInvImages.List(string.Empty, string.Format("{0} = {1}", DBInvImages.iStockLinkField, this.owner.ID), DBInvImages.idInvImageField);
				
        foreach(DataRow row in items.Rows)
        {
          InventoryImage image = new InventoryImage((int)row[DBInvImages.idInvImageField], owner);
          image.IsLoading = true;
          Add(image);
          image.IsLoading = false;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }
    /// <summary>
    /// Points the collection and every image at the new item, so saving writes that item's ID.
    /// </summary>
    internal void updateOwner(InventoryItem newOwner)
    {			
      this.owner = newOwner;

      foreach (InventoryImage image in InnerList)
        image.SetOwner(newOwner);
    }
    #endregion Public, Private and Internal Methods

    #region Collection helper methods and properties
    public void OnCollectionChanged(InventoryImageCollectionChangedEventArgs e)
    {
      if (CollectionChanged != null)
        CollectionChanged(this, e);
    }
    /// <summary>
    /// <para>
    /// Add helper method.
    /// </para>
    /// </summary>
    /// <param name="imageRecord"></param>
    public void Add(InventoryImage imageRecord)
    {	
      RecordBase.RejectNull(imageRecord, "Null image reference passed to inventory image collection Add method.");

      if (InnerList.Contains(imageRecord))
        throw new InvalidOperationException("The inventory image record is already part of the collection.");

      // An already saved image can only be added once the owning item is saved too.
      if (imageRecord.LongID != 0 && owner.LongID == 0)
        throw new InvalidOperationException("Only unsaved inventory image records can be added to an inventory item.");

      // SetOwner overwrites StockID with the owner's ID, so a StockID set earlier is replaced.
      imageRecord.SetOwner(this.owner);

      Validate(imageRecord);

      InnerList.Add(imageRecord);
      OnCollectionChanged(new InventoryImageCollectionChangedEventArgs(imageRecord, InventoryImageChangeAction.Added));
    }

    /// <summary>
    /// Type is taken from the file extension; the file is read at once, so a missing path throws
    /// before anything is added.
    /// </summary>
    public void Add(string description, string path)
    {
      InventoryImage image = new InventoryImage() 
      { 
        StockID = owner != null ? owner.ID : 0,
        Description = description, 
        ImageType = ImageTypeDescription(path),
        ActualImage = System.Drawing.Image.FromFile(path)
      };

      Add(image);
    }
    /// <summary>
    /// <para>
    /// Remove helper method.
    /// </para>
    /// </summary>
    /// <param name="imageRecord"></param>
    public void Remove(InventoryImage imageRecord)
    {
      RecordBase.RejectNull(imageRecord, "Null image record reference passed to inventory image collection Remove method.");

      InnerList.Remove(imageRecord);
      if (imageRecord.ID > 0)
        deletedItems.Add(imageRecord);

      OnCollectionChanged(new InventoryImageCollectionChangedEventArgs(imageRecord, InventoryImageChangeAction.Deleted));
    }
    public void RemoveAt(int index)
    {
      Remove(this[index]);
    }	
    #endregion Collection helper methods and properties
 
    #region Save, Delete, Clone
    /// <summary>
    /// <para>
    /// Save helper method.
    /// </para>
    /// </summary>
    internal void Save()
    {	 
      foreach(InventoryImage image in InnerList)			
        image.Save();

        // Deletions run after saves and the queue is cleared so they run only once.
        foreach(InventoryImage image in deletedItems)
          image.DeleteFinal();

      deletedItems.Clear();
		}
      /// <summary>
      /// <para>
      /// Save helper method.
      /// </para>
      /// </summary>
      internal void Save(InventoryItem item)
      {
        updateOwner(item);
        Save();
      }
      /// <summary>
      /// <para>
      /// Delete helper method.
      /// </para>
      /// </summary>
      internal void Delete()
    {
					foreach(InventoryImage image in InnerList)
					image.Delete();									
						
      InnerList.Clear();
      deletedItems.Clear();			
    }

    #endregion Save, Delete, Clone

    #region Helpers
    /// <summary>
    /// <para>
    /// Inventory image rules validation.
    /// </para>
    /// </summary>
    /// <param name="imageRecord"></param>
    private static void Validate(InventoryImage imageRecord)
    {
      // Only null is rejected here; an empty description is stopped later when the image is saved.
      RecordBase.RejectNull(imageRecord.Description, "No description specified on image record.");
    }
    private string ImageTypeDescription(string path)
    {
      string extention = FileValidation.FileExtention(path);
      return Utils.GetEnumDescription(FileValidation.ImageType(extention));
    }
    #endregion
    /// <summary>
    /// <para>
    /// Clone helper method.
    /// </para>
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      InventoryImageCollection cloned = new InventoryImageCollection();
      foreach(InventoryImage image in this)
        cloned.InnerList.Add(image.Clone());

      return cloned;
    }
  }
}
