/*
 * Declares a result type whose one member reports a Status value.
 */
using GooglePlayGames.Native.PInvoke;

namespace Com.Google.Android.Gms.Common.Api
{
  public interface Result
  {
    Status getStatus();
  }
}
