// Stand-ins for the plug-in types that src/ names only in signatures of interfaces and delegates
// that nothing calls or implements: empty declarations, nothing more.
namespace GooglePlayGames
{
    public class TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.OurUtils
{
    static class Utils { }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { }

    public enum ResponseStatus { }

    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }

    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<T> { }

    public class GoogleApiClient { }

    public class Status { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }

    public class Stats_LoadPlayerStatsResultObject { }
}
