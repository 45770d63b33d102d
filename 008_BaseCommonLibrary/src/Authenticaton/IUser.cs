/*
 * Declares an internal user contract covering id, login, a password with a flag beside it, name
 * parts, comment, email and role. Every accessor carries DebuggerStepThrough.
 */
using System.Diagnostics;

namespace BaseCommonLibrary.Authenticaton
{
  interface IUser
  {
    long Id { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string Login { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    bool IsPasswordEncripted { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string Password { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string FirstName { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string SecondName { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string MiddleName { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string Comment { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    /// <summary>
    /// The role is exposed twice, as an IRole object and as the RoleId number; this contract does
    /// not tie them together, so implementations decide how they stay in step.
    /// </summary>
    IRole Role { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    long RoleId { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }
    string Email { [DebuggerStepThrough] get; [DebuggerStepThrough] set; }       
  }
}
