/*
 * Declares a callback that receives one result constrained to the Result interface.
 */
using GooglePlayGames.Native.PInvoke;

namespace Com.Google.Android.Gms.Common.Api
{
  public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result
  {
    void onResult(R arg_Result_1);
  }
}
