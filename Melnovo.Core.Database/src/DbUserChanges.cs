namespace Melnovo.Core.Database
{
  /// <summary>
  /// The changes a user has made, reported as arrays grouped by kind. Per the comment on
  /// GetMemberChanges, member changes leave out created and deleted members.
  /// </summary>
  public abstract class DbUserChanges 
  {
    /// <summary>
    /// Checks whether one given attribute of the element has been modified.
    /// </summary>
    public abstract bool IsAttributeModified(DbElement element, DbAttribute attributeName);

    public abstract DbElement[] GetCreations();
    public abstract DbElement[] GetDeletions();
    public abstract DbElement[] GetModified();
    public abstract DbElement[] GetMoved();
    /// <summary>
    /// Collect up any modified members (deleted and created members are not 
    /// included in this call, only modified members are included. This would
    /// include having the order changed in the member list.
    /// </summary>
    /// <returns>List of elements modified</returns>
    public abstract DbElement[] GetMemberChanges();


    public abstract DbElement[] GetReordered();

  }
}
