// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a login that answers through its callback.
// No account service is reachable here: the device stand-in's player is logged in at once.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public static class FB
    {
        class LoginResult : ILoginResult
        {
            public bool Cancelled { get { return false; } }
            public string Error { get { return null; } }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            UnityEngine.EngineHost.Print("[facebook] login with read permissions " + string.Join(", ", permissions));
            callback(new LoginResult());
        }
    }
}
