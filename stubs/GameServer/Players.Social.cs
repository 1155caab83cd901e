// Stand-in server: every role, for the Social area's rankings.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Players
    {
        public IEnumerable<Role> AllRoles()
        {
            return m_roles.Values;
        }
    }
}
