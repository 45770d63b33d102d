/*
 * Serializable role record implementing IRole, with plain get/set properties over three private
 * fields and no validation, so any value, including a null Description, is stored as given.
 */
using System;

namespace BaseCommonLibrary.Authenticaton
{
  [Serializable]
  public class Role: IRole
  {
    #region IRole Members

    public long Id
    {
      get { return _id; }
      set { _id = value; }
    }


    public long Name
    {
      get { return _name; }
      set { _name = value; }
    }


    public string Description
    {
      get { return _description; }
      set { _description = value; }
    }

    #endregion

    #region Private fields
    private long _id;
    private long _name;
    private string _description;
    #endregion

  }
}
