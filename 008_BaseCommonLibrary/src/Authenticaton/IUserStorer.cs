/*
 * Internal contract that loads and saves users as one whole list.
 */
using System.Collections.Generic;

namespace BaseCommonLibrary.Authenticaton
{
    interface IUserStorer
    {
        List<IUser> LoadUsers();
        bool SaveUsers(List<IUser> users);        
    }
}
