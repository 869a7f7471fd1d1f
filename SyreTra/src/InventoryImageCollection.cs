/*
 * Holds the images of one inventory item and mirrors them to the DBInvImages table. The
 * constructor loads existing images when the item has an ID. Add attaches an image to the item,
 * checks it and raises CollectionChanged. Remove raises it too, and queues images that already
 * have a row. Save writes every image and then deletes the queued ones, while Save(item) first
 * points every image at the item so a newly assigned item ID reaches them. Delete removes the
 * listed images from the database and empties both lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Data;
using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
    /// <summary>
    /// Contains a collection of images related to predefined inventory items the user can assign.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class InventoryImageCollection : CollectionBase
    {
        /// <summary>
        /// The event type raised when a image is added or deleted from the collection.
        /// </summary>
        /// <param name="sender">The sending inventory image collection.</param>
        /// <param name="e">The parameters passed by the event.</param>
        public delegate void InventoryImageChangedEventHandler(Object sender, InventoryImageCollectionChangedEventArgs e);
        
        /// <summary>
        /// Saved images removed from the list wait here for Save. Delete clears them without
        /// deleting their rows.
        /// </summary>
        private ArrayList deletedItems = new ArrayList();
        /// <summary>
        /// Every image added to the collection is pointed at this item.
        /// </summary>
        private InventoryItem owner;

        /// <summary>
        /// The available types of change for inventory image collection events.
        /// </summary>
        public enum InventoryImageChangeAction
        {
            /// <summary>
            /// A image was added to the collection.
            /// </summary>
            Added,
            /// <summary>
            /// A image was deleted from the collection.
            /// </summary>
            Deleted
        }

        /// <summary>
        /// The event raised when a image is added or deleted from the collection.
        /// </summary>
        public event InventoryImageChangedEventHandler CollectionChanged;

        /// <summary>
        /// This structure hold information about what caused the inventory image collection changed event to 
        /// fire.  The record that is affected is contained in the ImageRecord object.
        /// </summary>
        public class InventoryImageCollectionChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The record that has been affected.
            /// </summary>
            public InventoryImage ImageRecord;
            /// <summary>
            /// The action that caused the change to occur.
            /// </summary>
            public InventoryImageChangeAction Action;

            /// <summary>
            /// Sets up a new image collection changed event args structure.
            /// </summary>
            /// <param name="imageRecord">A reference to the affected inventory item image record.</param>
            /// <param name="action">The action that caused the change to occur.</param>
            public InventoryImageCollectionChangedEventArgs(InventoryImage imageRecord, InventoryImageChangeAction action)
            {
                this.ImageRecord = imageRecord;
                this.Action = action;
            }
        }

        /// <summary>
        /// Raises the collection changed event.
        /// </summary>
        /// <param name="e"></param>
        public void OnCollectionChanged(InventoryImageCollectionChangedEventArgs e)
        {
            // Raise the collection changed event if the event handler has a subscriber.
            if (CollectionChanged != null)
            {
                // Handlers run synchronously, after the list has already changed.
                CollectionChanged(this, e);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal InventoryImageCollection()
        {		
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentOwner">The inventory item that owns the collection.</param>
        internal InventoryImageCollection(InventoryItem parentOwner)
        {
            owner = parentOwner;

            // If the owner has been saved we can load the images now.
            if (owner.ID != 0)
            {
                // Loading runs inside the constructor, before anyone can subscribe, so the Added
                // events raised during loading reach no outside handler.
                loadInventoryImage();
            }
        }

        /// <summary>
        /// Gets / sets a image record in the collection by index.
        /// </summary>
        /// <param name="index">The index in to the collection.</param>
        /// <returns>An InventoryImage record object.</returns>
        public InventoryImage this[int index]
        {
            get
            {
                return (InventoryImage)this.InnerList[index];
            }
            set
            {
                // The setter bypasses Add, so there is no owner reset, validation or event.
                this.InnerList[index] = value;
            }
        }

        /// <summary>
        /// Loads the images from the database and initialises the collection.
        /// </summary>
        private void loadInventoryImage()
        {
                // Clearing first means a repeated load rebuilds the list rather than appending to
                // it.
                try
                {
                    // Clear out whatever is in the collection first.
                    this.InnerList.Clear();

                    // Get the images.
                    DataTable images = DBInvImages.List(String.Empty, String.Format("{0} = {1}", "iStockLink", owner.ID), "idInvImage");

                    // Loop through and crate the collection.
                    foreach (DataRow row in images.Rows)
                    {
                        // Each image is built with the owner, so StockID and the owner object are
                        // set, and its record comes from the cache manager by row ID.
                        InventoryImage image = new InventoryImage((Int32)row["idInvImage"], owner);
                        image.IsLoading = true;
                        this.Add(image);
                        image.IsLoading = false;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
        }

        /// <summary>
        /// Used when the inventory item is saved we need to update all its related images with the new ID.
        /// </summary>
        internal void updateOwner(InventoryItem newOwner)
        {
            // Both the collection and each image take the new item. SetOwner copies the item's
            // current ID into StockID.
            owner = newOwner;
            foreach (InventoryImage image in this.InnerList)
            {
                image.SetOwner(newOwner);
            }
        }

        /// <summary>
        /// Add a new image to the collection.
        /// </summary>
        /// <param name="imageRecord">Image record to add to the collection.</param>
        public void Add(InventoryImage imageRecord)
        {
            RecordBase.RejectNull(imageRecord, "Null image reference passed to inventory image collection Add method.");

            if (this.InnerList.Contains(imageRecord))
                throw new InvalidOperationException("The inventory image record is already part of the collection.");

            // A saved image cannot join an item that has no ID yet. New images have ID 0 and pass.
            if (imageRecord.LongID != 0 && owner.LongID == 0)
                throw new InvalidOperationException("Only unsaved inventory image records can be added to an inventory item.");

            // Ownership is forced here, so an image taken from another item's collection is
            // pointed at this item.
            imageRecord.SetOwner(owner);
            // Validation only rejects a null description. The empty-string check happens later, in
            // InventoryImage.OnSave.
            Validate(imageRecord);
            this.InnerList.Add(imageRecord);
            OnCollectionChanged(new InventoryImageCollectionChangedEventArgs(imageRecord, InventoryImageChangeAction.Added));
        }

        /// <summary>
        /// Create and add a new image to the collection.
        /// </summary>
        /// <param name="description">Image description.</param>
        /// <param name="path">Physical path to image file on server.</param>
        public void Add(String description, String path)
        {
            // ImageType is assigned before ActualImage because encoding reads the format from it.
            // Image.FromFile throws if the path is missing or the file is not a readable image.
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
        /// Remove a image from the collection.
        /// </summary>
        /// <param name="imageRecord">Image record to remove from the collection.</param>
        public void Remove(InventoryImage imageRecord)
        {
            RecordBase.RejectNull(imageRecord, "Null image record reference passed to inventory image collection Remove method.");

            // ArrayList.Remove does nothing for an absent image. The queueing and the Deleted
            // event still run.
            this.InnerList.Remove(imageRecord);
            // Only images with a row are queued. Unsaved ones are simply dropped.
            if (imageRecord.ID > 0)
                deletedItems.Add(imageRecord);
            OnCollectionChanged(new InventoryImageCollectionChangedEventArgs(imageRecord, InventoryImageChangeAction.Deleted));
        }

        /// <summary>
        /// Remove a image from the collection.
        /// </summary>
        /// <param name="index">Index of the inventory image record to remove in the collection.</param>
        public void RemoveAt(Int32 index)
        {
            // An out-of-range index throws from the indexer before anything is removed.
            Remove(this[index]);
        }

        /// <summary>
        /// Saves the contents of the collection.
        /// </summary>
        internal void Save()
        {
            // Images are saved in list order, and each OnSave checks for duplicates against the
            // database. Two new images with the same description therefore fail on the second.
            foreach (InventoryImage image in this.InnerList)
            {
                image.Save();
            }

            // Delete any items that have been removed.
            foreach (InventoryImage image in this.deletedItems)
            {
                // Deletions run after the saves. The queue is cleared only if every DeleteFinal
                // returns.
                image.DeleteFinal();
            }

            // Clear any deleted items previously set.
            this.deletedItems.Clear();
        }

        internal void Save(InventoryItem item)
        {
            // Pointing the images at the item first matters after a new item is saved: images
            // created while it had ID 0 get its new ID before they are written.
            updateOwner(item);
            Save();
        }

        /// <summary>
        /// Deletes the entire collection.
        /// </summary>
        internal void Delete()
        {	
            // Remove any (existing) records from the database.
            foreach (InventoryImage image in this.InnerList)
            {
                // Delete comes from the base record class. Entries waiting in deletedItems are
                // dropped without a DeleteFinal call.
                image.Delete();
            }
            this.InnerList.Clear();
            this.deletedItems.Clear();
        }

        private static void Validate(InventoryImage imageRecord)
        {
            // Only null is rejected here, so an empty description passes until save time.
            RecordBase.RejectNull(imageRecord.Description, "No description specified on image record.");
        }

        private String ImageTypeDescription(String path)
        {
            // The file extension is mapped to an image-type enum value, and that value's
            // description is stored as the type name.
            return Utils.GetEnumDescription(FileValidation.ImageType(FileValidation.FileExtention(path)));
        }

        /// <summary>
        /// Creates a deep clone of the inventory image collection object.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public object Clone()
        {
            // The clone has no owner and no handlers. Copies with zeroed IDs go straight into
            // InnerList, skipping Add.
            InventoryImageCollection clone = new InventoryImageCollection();
            foreach (InventoryImage image in this)
            {
                clone.InnerList.Add(image.Clone());
            }
            return clone;
        }

    }
}
