using System;
using System.Runtime.Serialization;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Admits, when a binary file is read, only the types given (those such a file holds: the user
  /// and role stores, an archive's session list); any other type raises SerializationException
  /// before it is made.
  /// </summary>
  public sealed class TypeListBinder : SerializationBinder
  {
    private readonly Type[] _types;

    public TypeListBinder(params Type[] types)
    {
      _types = types;
    }

    public override Type BindToType(string assemblyName, string typeName)
    {
      Type type = Type.GetType(typeName + ", " + assemblyName, false);
      if (type == null || Array.IndexOf(_types, type) < 0)
        throw new SerializationException("Недопустимый тип в файле: " + typeName);
      return type;
    }
  }
}
