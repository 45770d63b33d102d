/*
 * Reads and writes the list of users as one binary-serialized List<IUser> in the file at the path
 * given to the constructor. On load, TypeListBinder limits deserialization to the list, IUser and
 * User types. Serialization errors are printed and then rethrown, and the stream is closed in
 * every case.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

namespace BaseCommonLibrary.Authenticaton
{
  internal class UserStorer : IUserStorer
  {
    #region Fields
    private readonly string _path;
    #endregion
    #region Costructor
    public UserStorer(string path)
    {
      _path = path;
    }
    #endregion

    #region IUserStorer Members

    public List<IUser> LoadUsers()
    {
      List<IUser> list;
      // FileMode.Open throws if the file does not exist. That happens before the try, so the catch
      // does not apply.
      var s = new FileStream(_path, FileMode.Open);
      try
      {
        var f = new BinaryFormatter { Binder = new TypeListBinder(typeof(List<IUser>), typeof(IUser), typeof(User)) };
        list = (List<IUser>)f.Deserialize(s);
      }
      catch (SerializationException ex)
      {
        Console.WriteLine("Failed to deserialize. Reason: " + ex.Message);
        throw;
      }
      finally
      {
        s.Close();
      }
      return list;
    }


    public bool SaveUsers(List<IUser> users)
    {
      // OpenOrCreate creates the file when it is missing.
      var s = new FileStream(_path, FileMode.OpenOrCreate);
      var f = new BinaryFormatter();
      try
      {
        f.Serialize(s, users);
      }
      catch (SerializationException ex)
      {
        Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
        throw;
      }
      finally
      {
        s.Close();
      }
      // Reached only if serialization did not throw.
      return true;
    }
    #endregion
  }
}
