/*
 * Serializable user record implementing IUser, declared without an access modifier and so
 * internal, which leaves IUser as the way other assemblies reach it. Each property reads and
 * writes its own private field with no checks. Role and RoleId are stored separately, and setting
 * one never updates the other.
 */
using System;
using System.Security.Principal;
using BaseCommonLibrary;
namespace BaseCommonLibrary.Authenticaton
{
  [Serializable]
  class User: IUser
  {
    #region Private fields
    private long _id;
    private string _login;
    /// <summary>
    /// Only a flag kept beside Password: this class never encrypts the password or checks it
    /// against the flag.
    /// </summary>
    private bool _isPasswordEncripted;
    private string _password;
    private string _firstName;
    private string _secondName;
    private string _middleName;
    private string _email;
    private long _roleId;
    /// <summary>
    /// Excluded from serialization, so a restored copy has a null Role and keeps only RoleId;
    /// callers must reload the role from that id.
    /// </summary>
    [NonSerialized]
    private IRole _role;
    private string _comment;
    #endregion
    #region IUser Members

    public long Id
    {
      get { return _id; }
      set { _id = value; }
    }

    public string Login
    {
      get { return _login; }
      set { _login = value; }
    }


    public bool IsPasswordEncripted
    {
      get { return _isPasswordEncripted; }
      set { _isPasswordEncripted = value; }
    }


    public string Password
    {
      get { return _password; }
      set { _password = value; }
    }

    public string FirstName
    {
      get { return _firstName; }
      set { _firstName = value; }
    }
    
    public string SecondName
    {
      get { return _secondName; }
      set { _secondName = value; }
    }
    
    public string MiddleName
    {
      get { return _middleName; }
      set { _middleName = value; }
    }
    
    public string Comment
    {
      get { return _comment; }
      set { _comment = value; }
    }

    public IRole Role
    {
      get { return _role; }
      set { _role = value; }
    }

    public long RoleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    public string Email
    {
      get { return _email; }
      set { _email = value; }
    }

    #endregion
  }
}
