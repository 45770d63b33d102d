/*
 * Keeps an in-memory cache of users and roles, loads it from the two storers on the first
 * authenticate or create call, and checks logins against it or adds new entries to it.
 * LoadUserInfo fills both lists, links each user to its role by RoleId and records the highest
 * ids, so each new user or role gets the next number. Passwords stored as "salt:hash" are checked
 * by deriving the hash again with the stored salt; other passwords are compared as they stand.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace BaseCommonLibrary.Authenticaton
{
  internal class AuthenticationManager
  {
    #region Fields
    private IUserStorer _userStorer;
    private IRoleStorer _roleStorer;
    private List<IUser> _users;
    private List<IRole> _roles;
    /// <summary>
    /// Highest ids seen so far; if users 3 and 7 are loaded, the next created user gets 8.
    /// </summary>
    private long _maxUserId = 0;
    private long _maxRoleId = 0;
    private object _lock = new object();
    #endregion
    #region Public methods

    public AuthenticationManager(IUserStorer userStorer, IRoleStorer roleStorer)
    {
      _userStorer = userStorer;
      _roleStorer = roleStorer;
    }
    
    #endregion

    #region Private methods
    
    
    private List<IUser> LoadUserInfo()
    {
      lock (_lock)
      {
        try
        {
          _users = _userStorer.LoadUsers();
          _roles = _roleStorer.LoadRoles();
          foreach (var r in _roles)
          {
            if (r.Id > _maxRoleId) _maxRoleId = r.Id;
          }
          foreach (var user in _users)
          {
            // Find returns null when no loaded role has the user's RoleId.
            user.Role = _roles.Find(r=>r.Id == user.RoleId);
            if (user.Id > _maxUserId) _maxUserId = user.Id;
          }
        }
        catch (Exception ex)
        {
          Console.WriteLine(ex);
        }
      }
      return _users;
    }

    /// <summary>
    /// Salted PBKDF2 (HMAC-SHA1, 10000 rounds) of a password: "salt:hash" in Base64.
    /// </summary>
    private static string EncriptPassword(string password, byte[] salt)
    {
      using (var generator = new Rfc2898DeriveBytes(password ?? string.Empty, salt, 10000))
        return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(generator.GetBytes(20));
    }
    #endregion

    #region Authentication

    public IUser Authenticate(string login, string password)
    {

      if (string.IsNullOrWhiteSpace(login)) return null;
      if (_users == null) LoadUserInfo();
      // Returns the first user whose login matches and whose password check passes, otherwise
      // null. For a hashed entry, the Base64 text before ':' is the salt. The supplied password is
      // hashed with that salt and the whole "salt:hash" string is compared.
      if (_users != null) return _users.Find(u => u.Login == login && (u.IsPasswordEncripted
        ? u.Password == EncriptPassword(password, Convert.FromBase64String(u.Password.Split(':')[0]))
        : u.Password == password));
      return null;
    }
    #endregion

    #region Users and roles


    public IUser CtreateUser(IUser user)
    {
      // Returns null, without adding anything, on an empty login, on load failure, on a duplicate
      // login, or on a missing or unknown role.
      if (string.IsNullOrWhiteSpace(user.Login)) return null;
      if (_users == null || _roles == null) LoadUserInfo();
      if (_users == null || _roles == null) return null;
      if (_users.Find(u => u.Login == user.Login) != null) return null;
      if (user.Role == null) return null;
      if (_roles.Find(r => r.Id == user.RoleId) == null) return null;
      // _maxUserId is incremented before the password is hashed.
      user.Id = ++_maxUserId;
      if (!user.IsPasswordEncripted)
      {
        // Each user gets its own 16 random salt bytes, stored in front of the hash.
        var salt = new byte[16];
        using (var random = RandomNumberGenerator.Create()) random.GetBytes(salt);
        user.Password = EncriptPassword(user.Password, salt);
        user.IsPasswordEncripted = true;
      }
      _users.Add(user);
  
      return user;
    }

    public IRole CtreateRole(IRole role)
    {
      if (_roles == null) LoadUserInfo();
      if (_roles == null) return null;
      // A role is refused if its current Id is already in use; otherwise that Id is replaced by
      // the next free one.
      if (_roles.Find(r => r.Id == role.Id) != null) return null;
      role.Id = ++_maxRoleId;
      _roles.Add(role);
      return role;
    }

    #endregion
  }
}
