/*
 * Holds the ordered lines of one JobCard. When the card already has an ID, the lines are loaded
 * from the job-card transaction lines on construction, and each added line gets a 1-based Index
 * equal to its position. Add and Remove raise CollectionChanged for subscribers. Removed lines
 * that are already stored are parked in deletedItems, and Save writes every remaining line first,
 * then deletes the parked ones and empties the bin, so a second Save does not delete them again.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using SyreTra.Internal.Database;

namespace SyreTra
{

  /// <summary>
  /// The collection class that provides the interface for managing the detail records of a <see cref="JobCard">JobCard</see>.
  /// </summary>
  /// <remarks>
  /// 	<para>Job Costing  : Each <see cref="JobCard">JobCard</see> is created with an instance of this type. A reference to this type can be obtained 
  /// through the <see cref="JobCard.Detail">JobCard.Detail</see> property.</para>
  /// </remarks>
  /// <example>
  /// 	The following code opens a connection to the SDKDemo Company (see the code example in the Connection class) and then retrieves a job quote.
  /// <code>
  ///	JobQuote quoteDocument = new JobQuote( 2 ); // retrieve a known job quote that will not be deleted in the example code	
  ///	Console.WriteLine( Environment.NewLine + "The job quote has {0} detail records", quoteDocument.Detail.Count.ToString() );
  /// </code>
  /// </example>
  /// <seealso cref="SyreTra.JobCard"/>
  /// <seealso cref="SyreTra.JobDetail"/>
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class JobDetailCollection : CollectionBase
  {
    /// <summary>
    /// The <see cref="EventHandler">EventHandler</see> for the 
    /// <see cref="CollectionChanged">CollectionChanged</see> event.
    /// </summary>
    /// <remarks>
    /// This event is fired when one item is added or removed from the JobDetailCollection.
    /// </remarks>
    public delegate void JobDetailChangedEventHandler( object sender, JobDetailCollectionChangedEventArgs e );
    public event JobDetailCollection.JobDetailChangedEventHandler CollectionChanged;
    /// <summary>
    /// Raises the event only when there is a subscriber, since invoking a null delegate would
    /// throw.
    /// </summary>
    public void OnCollectionChanged( JobDetailCollectionChangedEventArgs e )
    {
      if ( CollectionChanged != null )
      {
        CollectionChanged( this, e );
      }
    }

    private JobCard owner;
    /// <summary>
    /// Holds removed lines with a LongID above 0. New lines are simply dropped, since nothing
    /// stored needs deleting.
    /// </summary>
    private ArrayList deletedItems = new ArrayList();

    /// <summary>
    /// Default constructor. This is only used by other constructors within the class.
    /// </summary>
    public JobDetailCollection( JobCard parentDocument )
    {
      owner = parentDocument;

      // A card with ID 0 starts with no lines; an existing card loads its lines immediately.
      if ( owner.ID != 0 )
      {
        loadJobDetail();
      }
    }

    internal void updateOwner( JobCard newOwner )
    {
      owner = newOwner;

      // Rebinds every existing line to the new card through SetJob.
      foreach ( JobDetail detailRecord in InnerList )
        detailRecord.SetJob( newOwner );
    }

    /// <summary>
    /// <para>Loads the job's detail records based on the quote that this collection is attached to.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    private void loadJobDetail()
    {
      InnerList.Clear();

      // Rows for this card are fetched ordered by idJCTxLines and sorted again by Select, so lines
      // are added in ascending idJCTxLines order.
      DataTable data = DBJCTxLines.List( string.Empty, string.Format( "iJCMasterID = {0}", owner.ID ), "idJCTxLines" );
      foreach ( DataRow row in data.Select( string.Empty, "idJCTxLines" ) )
      {
        JobDetail record = new JobDetail( (long) row["idJCTxLines"] );
        // Each loaded line still goes through Add, so it gets SetJob, the card's project under
        // per-document posting, an Index, and a CollectionChanged event.
        record.IsLoading = true;
        Add( record );
        record.IsLoading = false;
      }
    }

    /// <summary>
    /// <para>Adds or changes an index to / number each detail's index.</para>
    /// </summary>
    private void reIndex()
    {
      // Renumbers every line from 1 in list order; for example, three lines get 1, 2 and 3.
      int i = 1;

      foreach ( JobDetail detailRecord in InnerList )
      {
        detailRecord.Index = i;
        i++;
      }
    }

    /// <summary>
    /// <para>Gets or sets the <see cref="JobDetail">JobDetail</see> at the specified index.</para>
    /// </summary>
    public JobDetail this[int index]
    {
      get { return (JobDetail) InnerList[index]; }
      // Replaces the entry directly, without calling SetJob, updating Index or raising an event,
      // unlike Add.
      set { InnerList[index] = value; }
    }

    /// <summary>
    /// <para>Adds the specified detail record.</para>
    /// </summary>
    /// <exception cref="EvolutionException"><para>Any errors from accessing the Accounting System.</para></exception>
    public void Add( JobDetail detailRecord )
    {
      detailRecord.SetJob( owner );

      // Under per-document project posting, every added line, loaded ones included, takes the
      // card's project and loses its own.
      if ( Defaults.STDefaults.bPostProjectPerLine == false )
      {
        detailRecord.Project = owner.Project;
      }

      // Add the detail record to the inner list
      InnerList.Add( detailRecord );
      // Index is the count after adding, so it is 1-based: the first line gets 1.
      detailRecord.Index = InnerList.Count;

      OnCollectionChanged( new JobDetailCollectionChangedEventArgs( detailRecord, JobDetailChangeAction.Added ) );
    }

    /// <summary>
    /// <para>Removes the given detail record.</para>
    /// </summary>
    /// <exception cref="EvolutionException">
    ///   <para>The detail's status property is other than 'JobCard.JobStatus.Inactive'.</para>
    ///   <para>Any errors from accessing the Accounting System.</para>
    /// </exception>
    public void Remove( JobDetail detailRecord )
    {
      // Only an Inactive line can be removed. The check runs before the list changes, so a
      // refused line stays in place.
      if ( detailRecord.Status != JobCard.JobStatus.Inactive )
        throw new EvolutionException( "A confirmed (or partially cofirmed) line cannot be deleted." );

      InnerList.Remove( detailRecord );
      reIndex();

      // Only stored lines (LongID above 0) are queued for deletion at Save.
      if ( detailRecord.LongID > 0 )
        deletedItems.Add( detailRecord );

      OnCollectionChanged( new JobDetailCollectionChangedEventArgs( detailRecord, JobDetailChangeAction.Deleted ) );
    }

    /// <summary>
    /// <para>Removes the detail record at the given index.</para>
    /// </summary>
    /// <exception cref="EvolutionException">
    ///   <para>The detail's status property is other than 'JobCard.JobStatus.Inactive'.</para>
    ///   <para>Any errors from accessing the Accounting System.</para>
    /// </exception>
    public void RemoveAt( int index )
    {
      // Routes through Remove, so the status rule, the deletion queue and the event all apply. An
      // out-of-range index throws from the ArrayList indexer.
      Remove( this[index] );
    }

    internal void Detach()
    {
      foreach ( JobDetail detailRecord in InnerList )
      {
        detailRecord.Detach();
      }
    }


    /// <summary>
    /// <para>Saves the detail records.</para>
    /// </summary>
    internal void Save()
    {
      // Save all the detail records.
      foreach ( JobDetail detailRecord in InnerList )
      {
        // Remaining lines are saved before any queued deletions run.
        detailRecord.Save();
      }

      // Delete any deleted detail records.
      foreach ( JobDetail deletedRecord in deletedItems )
      {
        deletedRecord.DeleteFinal();
      }

      // Remove all the detail records from the deleted item bin.
      deletedItems.Clear();
    }


    public class JobDetailCollectionChangedEventArgs : EventArgs
    {
      public JobDetail DetailRecord;
      public JobDetailChangeAction Action;

      public JobDetailCollectionChangedEventArgs( JobDetail detailRecord, JobDetailChangeAction action )
      {
        DetailRecord = detailRecord;
        Action = action;
      }
    }

    public enum JobDetailChangeAction
    {
      Added = 0,
      Deleted = 1
    }

  }
}
