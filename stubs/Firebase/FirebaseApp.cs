// Stand-in for the Firebase Unity SDK (no Firebase service here): the dependency check always passes.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther,
    }

    public class FirebaseApp
    {
        /// <summary>A finished task whose result is Available.</summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}
