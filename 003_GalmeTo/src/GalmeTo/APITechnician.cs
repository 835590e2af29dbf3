/*
 * Defines a technician as a person record built on the shared base. It has an equality check on
 * its names and title and a conversion that turns it into an APIDelegate.
 */
namespace GalmeTo
{
  using System;
  using System.Reflection;

  [Serializable]
  [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
  public class APITechnician : APIBaseDelegate
  {
    public APITechnician()
    {
    }

    /// <summary>
    /// Compares only first, middle and last name and title, ignoring case under the invariant
    /// culture.
    /// </summary>
    public bool ConsiderEqual(APITechnician another)
    {
      bool result =
          this.FirstName.Equals(another.FirstName, StringComparison.InvariantCultureIgnoreCase) &&
          this.MiddleName.Equals(another.MiddleName, StringComparison.InvariantCultureIgnoreCase) &&
          this.LastName.Equals(another.LastName, StringComparison.InvariantCultureIgnoreCase) &&
          this.Title.Equals(another.Title, StringComparison.InvariantCultureIgnoreCase);

      return result;
    }

    /// <summary>
    /// Builds a delegate with this technician's identity, names, title, email, hash and photo,
    /// flagged as a remote waiting-list manager. All other delegate fields keep the APIDelegate
    /// constructor defaults, PartOfAllMeetings is not carried over, and hash and PhotoContents
    /// point to the same arrays as the technician.
    /// </summary>
    public APIDelegate ToApiDelegate()
    {
      APIDelegate del = new APIDelegate();
      del.guid = this.guid;
      del.UserGuid = this.UserGuid;
      del.LastName = this.LastName;
      del.MiddleName = this.MiddleName;
      del.FirstName = this.FirstName;
      del.hash = this.hash;
      del.Email = this.Email;
      del.RemoteAuthenticationGuid = this.RemoteAuthenticationGuid;
      del.IsRemoteWaitingListManager = true;
      del.Title = this.Title;
      del.PhotoContents = this.PhotoContents;

      return del;
    }

    public bool PartOfAllMeetings { get; set; }
  }
}
