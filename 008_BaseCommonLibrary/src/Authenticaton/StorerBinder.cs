using System;
using System.Runtime.Serialization;

namespace BaseCommonLibrary.Authenticaton
{
  /// <summary>
  /// Admits, when a user or role file is read, only the types such a file holds; any other type
  /// raises SerializationException before it is made.
  /// </summary>
  internal sealed class StorerBinder : SerializationBinder
  {
    private readonly Type[] _types;

    public StorerBinder(params Type[] types)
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
