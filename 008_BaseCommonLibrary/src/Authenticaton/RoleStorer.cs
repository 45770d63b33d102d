/*
 * Reads and writes the list of roles as one binary-serialized List<IRole> in the file at the path
 * given to the constructor. On load, TypeListBinder limits deserialization to the list, IRole and
 * Role types. Serialization errors are printed and then rethrown, and the stream is closed in
 * every case.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

namespace BaseCommonLibrary.Authenticaton
{
  internal class RoleStorer: IRoleStorer
  {
    #region Fields
    private readonly string _path;
    #endregion

    #region Costructor
    public RoleStorer(string path)
    {
      _path = path;
    }
    #endregion


    #region IRoleStorer Members

    public List<IRole> LoadRoles()
    {
      List<IRole> list;
      // FileMode.Open throws if the file does not exist. That happens before the try, so the catch
      // does not apply.
      var s = new FileStream(_path, FileMode.Open);
      try
      {
        var f = new BinaryFormatter { Binder = new TypeListBinder(typeof(List<IRole>), typeof(IRole), typeof(Role)) };
        list = (List<IRole>)f.Deserialize(s);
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


    public bool SaveRoles(List<IRole> roles)
    {

      // OpenOrCreate creates the file when it is missing.
      var s = new FileStream(_path, FileMode.OpenOrCreate);
      var f = new BinaryFormatter();
      try
      {
        f.Serialize(s, roles);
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
