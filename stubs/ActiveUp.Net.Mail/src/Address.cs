// Stands in for ActiveUp.Net.Mail (MailSystem.NET, not on NuGet); hands on to MailKit/MimeKit.
// Written from the callers in 013 MailManager and 011's mail windows: only what they use.
using System;
using System.Collections.Generic;

namespace ActiveUp.Net.Mail
{
	/// <summary>A mail address (only the bare address, as the callers use it).</summary>
	[Serializable]
	public class Address
	{
		public Address()
		{
		}

		public Address(string email)
		{
			Email = email;
		}

		public string Email { get; set; }
	}

	/// <summary>The To/Cc lists of a message.</summary>
	[Serializable]
	public class AddressCollection : List<Address>
	{
		public void Add(string email)
		{
			Add(new Address(email));
		}
	}
}
