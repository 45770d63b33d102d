/*
 * Internal contract that loads and saves roles as one whole list.
 */
using System.Collections.Generic;

namespace BaseCommonLibrary.Authenticaton
{
    interface IRoleStorer
    {
        List<IRole> LoadRoles();

        bool SaveRoles(List<IRole> roles);
    }
}
