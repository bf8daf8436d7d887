/*
 * Carries the outcome of a license check: status flags set from the server's status code, the
 * contact and company fields read from the reply, the major version and the install date.
 * Activation builds it, stores it in encrypted serialized form and reads it back, and
 * GetObjectData sets the names under which its values are serialized.
 */
using System;
using System.Runtime.Serialization;
using almeRix.Util;

namespace almeRix.Util
{
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ActivationInfo : ISerializable, IActivationInfo
	{
		/// <summary>
		/// Defaults to false here, but parseLicenseInfo starts it at true and only a successful
		/// status code clears it.
		/// </summary>
		bool error;
		string licenseKey;
		string emailAdmin;
		string contactName;
		string companyName;
		string companyDetails;

		bool paid;
		bool maxExceeded;
		/// <summary>
		/// Holds only the part of the server's version string before the first dot, for example 3
		/// from "3.1".
		/// </summary>
		int majorVersion;
		bool activated;
		/// <summary>
		/// Activate copies this from previously stored activation info, or sets it to the current
		/// time when none can be read.
		/// </summary>
		DateTime installDate;
		string installedVersion;

		public ActivationInfo()
		{
		}

		public bool Error
		{
			get
			{
				return error;
			}

			set
			{
				error = value;
			}
		}

		public string LicenseKey
		{
			get
			{
				return licenseKey;
			}

			set
			{
				licenseKey = value;
			}
		}

		public string EmailAdmin
		{
			get
			{
				return emailAdmin;
			}

			set
			{
				emailAdmin = value;
			}
		}

		public string ContactName
		{
			get
			{
				return contactName;
			}

			set
			{
				contactName = value;
			}
		}

		public string CompanyName
		{
			get
			{
				return companyName;
			}

			set
			{
				companyName = value;
			}
		}

		public string CompanyDetails
		{
			get
			{
				return companyDetails;
			}

			set
			{
				companyDetails = value;
			}
		}

		public bool Paid
		{
			get
			{
				return paid;
			}

			set
			{
				paid = value;
			}
		}

		public bool MaxExceeded
		{
			get
			{
				return maxExceeded;
			}

			set
			{
				maxExceeded = value;
			}
		}

		public int MajorVersion
		{
			get
			{
				return majorVersion;
			}

			set
			{
				majorVersion = value;
			}
		}

		public bool Activated
		{
			get
			{
				return activated;
			}

			set
			{
				activated = value;
			}
		}

		public System.DateTime InstallDate
		{
			get
			{
				return installDate;
			}

			set
			{
				installDate = value;
			}
		}

		public string InstalledVersion
		{
			get
			{
				return installedVersion;
			}

			set
			{
				installedVersion = value;
			}
		}

		/// <summary>
		/// Each value is added under its property name, so renaming a key changes the serialized
		/// layout that stored activation strings contain.
		/// </summary>
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("Error", Error);
			info.AddValue("LicenseKey", LicenseKey);
			info.AddValue("EmailAdmin", EmailAdmin);
			info.AddValue("ContactName", ContactName);
			info.AddValue("CompanyName", CompanyName);
			info.AddValue("CompanyDetails", CompanyDetails);
			info.AddValue("Paid", Paid);
			info.AddValue("MaxExceeded", MaxExceeded);
			info.AddValue("MajorVersion", MajorVersion);
			info.AddValue("Activated", Activated);
			info.AddValue("InstallDate", InstallDate);
		}

	}
}
