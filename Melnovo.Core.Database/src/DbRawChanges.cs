namespace Melnovo.Core.Database
{
  /// <summary>
  /// Class to store the lists change changes of a single element for a single database session.
  /// </summary>
  public abstract class DbRawChanges 
  {

    /// <summary>
    /// Indicates weather the element has been modified
    /// </summary>
    /// <param name="element">Element to check</param>
    /// <returns>True if has been modified</returns>
    public abstract bool isModified(DbElement element);
    /// <summary>
    /// Indicate weather the element was in the list of deleted elements.
    /// </summary>
    /// <param name="element">Element to check</param>
    /// <returns>True if element has been deleted.</returns>
    public abstract bool isDeleted(DbElement element);
    /// <summary>
    /// Indicates that the element has requested a creation (this is the top of the hierarchy where is was created)
    /// </summary>
    /// <param name="element">Element to check</param>
    /// <returns>True if the element is the root of a created hierarchy</returns>
    public abstract bool isTopLevelCreate(DbElement element);
    /// <summary>
    /// Indicates that the element has requested a delete (this is the top of the hierarchy where is was deleted)
    /// </summary>
    /// <param name="element">Element to check</param>
    /// <returns>True if the element is the root of a deleted hierarchy</returns>
    public abstract bool isTopLevelDelete(DbElement element);
    /// <summary>
    /// Resets the list to elements to retrieve elements
    /// </summary>
    public abstract void Reset();
    /// <summary>
    /// Returns the next element in the modified element collection.
    /// </summary>
    /// <returns>An element in the modified collection or null if the end of the collection has been reached.</returns>
    public abstract DbElement NextModification();
    /// <summary>
    /// Returns the next element in the deleted element collection.
    /// </summary>
    /// <returns>An element in the deleted collection or null if the end of the collection has been reached.</returns>
    public abstract DbElement NextDeletion();
    /// <summary>
    /// Returns the next element in the created element collection.
    /// </summary>
    /// <returns>An element in the created collection or null if the end of the collection has been reached.</returns>
    public abstract DbElement NextCreation();
  }
}
