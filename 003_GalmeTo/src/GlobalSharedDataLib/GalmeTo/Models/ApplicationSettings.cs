using System.Collections.Generic;

namespace GlobalSharedDataLib.GalmeTo.Models
{
  public class ApplicationSettings
  {
    /// <summary>
    /// The audio channel this client listens to; 0 is the floor.
    /// </summary>
    public byte ChannelNumber { get; set; }

    /// <summary>
    /// Thumbprints of the server certificates this client trusts.
    /// </summary>
    public List<string> AudioSettings { get; set; } = new List<string>();
  }
}
